/*
 * Gives the UserRecordId field of UserPreferenceEntity as a new EntityField2 on every read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class UserPreferenceFields
    {
        public static EntityField2 UserRecordId => new EntityField2("UserRecordId", typeof(UserPreferenceEntity));
    }
}
