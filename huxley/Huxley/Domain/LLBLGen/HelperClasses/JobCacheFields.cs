/*
 * Builds a new EntityField2 for the JobId field of JobCacheEntity on every read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class JobCacheFields
    {
        public static EntityField2 JobId => new EntityField2("JobId", typeof(JobCacheEntity));
    }
}
