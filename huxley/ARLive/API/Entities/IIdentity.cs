/*
 * Gives an entity a settable integer Id.
 */
namespace VALNEVIK.ARLive.API.Entities
{
    public interface IIdentity
    {
        int Id { get; set; }
    }
}
