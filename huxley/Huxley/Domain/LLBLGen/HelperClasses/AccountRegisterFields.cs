/*
 * Gives AccountRegisterEntity field descriptors for the account, year and month that key a
 * register row. It also covers the activity and adjustment amounts, each with a 13Period
 * counterpart. Every read builds a new EntityField2 from a literal name, so the string, not the
 * property name, decides which field is meant.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class AccountRegisterFields
    {
        public static EntityField2 AccountId => new EntityField2("AccountId", typeof(AccountRegisterEntity));
        public static EntityField2 Year => new EntityField2("Year", typeof(AccountRegisterEntity));
        public static EntityField2 Month => new EntityField2("Month", typeof(AccountRegisterEntity));
        public static EntityField2 Activity => new EntityField2("Activity", typeof(AccountRegisterEntity));
        public static EntityField2 Activity13Period => new EntityField2("Activity13Period", typeof(AccountRegisterEntity));
        public static EntityField2 Adjustment => new EntityField2("Adjustment", typeof(AccountRegisterEntity));
        public static EntityField2 Adjustment13Period => new EntityField2("Adjustment13Period", typeof(AccountRegisterEntity));
    }
}
