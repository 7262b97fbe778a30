/*
 * Returns a newly built EntityField2 naming the DefaultSendEmailProfileId field of
 * CompanyPreferenceEntity whenever the property is read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class CompanyPreferenceFields
    {
        public static EntityField2 DefaultSendEmailProfileId => new EntityField2("DefaultSendEmailProfileId", typeof(CompanyPreferenceEntity));
    }
}
