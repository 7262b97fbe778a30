/*
 * Adds the current fiscal year and its last month, which StartOfFinancialYear turns into a date.
 */
namespace VALNEVIK.Huxley.API.Projections
{
    public interface IAccountingPropertiesProjection : IAccountingPropertiesValidationProjection
    {
        int CurrentFiscalYear { get; set; }
        int LastFiscalMonth { get; set; }
    }
}
