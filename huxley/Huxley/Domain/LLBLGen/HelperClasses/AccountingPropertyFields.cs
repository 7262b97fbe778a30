/*
 * Gives AccountingPropertyEntity descriptors for the current fiscal year and last fiscal month,
 * each built fresh from its literal field name on every read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class AccountingPropertyFields
    {
        public static EntityField2 CurrentFiscalYear => new EntityField2("CurrentFiscalYear", typeof(AccountingPropertyEntity));
        public static EntityField2 LastFiscalMonth => new EntityField2("LastFiscalMonth", typeof(AccountingPropertyEntity));
    }
}
