/*
 * Purchase register states with fixed numbers. None is 0, so an unset field of this type reads as
 * None.
 */
namespace VALNEVIK.Huxley.Presentation.API.PresentationEntities
{
    public enum PurchaseRegisterStatus
    {
        None = 0,
        Active = 1,
        ClosedComplete = 2,
        ClosedOverpaid = 3
    }
}
