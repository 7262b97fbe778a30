/*
 * Entity holding the current fiscal year and the last fiscal month as numbers.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class AccountingPropertyEntity : CommonEntityBase
    {
        public int CurrentFiscalYear { get; set; }
        public int LastFiscalMonth { get; set; }
    }
}
