/*
 * Extends the settings validation view and adds no members of its own.
 */
namespace VALNEVIK.Huxley.API.Projections
{
    public interface ICompanySettingsProjection : ICompanySettingsValidationProjection
    {
    }
}
