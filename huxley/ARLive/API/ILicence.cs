/*
 * Pairs a licence's product profile with a check of its read-only status.
 */
namespace VALNEVIK.ARLive.API
{
    public interface ILicence
    {
        IProductProfile ProductProfile { get; }
        IReadOnlyStatus ReadOnlyStatus { get; }
    }
}
