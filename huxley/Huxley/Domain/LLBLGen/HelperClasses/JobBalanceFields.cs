/*
 * Returns fresh EntityField2 references to the JobId and AccountId fields of JobBalanceEntity on
 * each read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class JobBalanceFields
    {
        public static EntityField2 JobId => new EntityField2("JobId", typeof(JobBalanceEntity));
        public static EntityField2 AccountId => new EntityField2("AccountId", typeof(JobBalanceEntity));
    }
}
