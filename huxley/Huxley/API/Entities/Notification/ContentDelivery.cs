/*
 * Declares an enum with no named members, so any value must come from a cast.
 */
namespace VALNEVIK.Huxley.API.Entities.Notification
{
    public enum ContentDelivery
    {
    }
}
