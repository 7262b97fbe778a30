/*
 * Supplies fresh EntityField2 references for JobRegisterEntity: its RecordId plus JobId,
 * AccountId, Year and Month. Together these let a predicate select register rows by job, account
 * and period.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class JobRegisterFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(JobRegisterEntity));
        public static EntityField2 JobId => new EntityField2("JobId", typeof(JobRegisterEntity));
        public static EntityField2 AccountId => new EntityField2("AccountId", typeof(JobRegisterEntity));
        public static EntityField2 Year => new EntityField2("Year", typeof(JobRegisterEntity));
        public static EntityField2 Month => new EntityField2("Month", typeof(JobRegisterEntity));
    }
}
