/*
 * Exposes EntityField2 references for LiveCardRegistrationEntity, each created anew on every read.
 * Besides RecordId and the CardId link, the entity carries RegistrationId, a ChangeCtr field as
 * BusinessEventFields also has, and a CardInfoHash field that queries can compare directly.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class LiveCardRegistrationFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(LiveCardRegistrationEntity));
        public static EntityField2 CardId => new EntityField2("CardId", typeof(LiveCardRegistrationEntity));
        public static EntityField2 ChangeCtr => new EntityField2("ChangeCtr", typeof(LiveCardRegistrationEntity));
        public static EntityField2 RegistrationId => new EntityField2("RegistrationId", typeof(LiveCardRegistrationEntity));
        public static EntityField2 CardInfoHash => new EntityField2("CardInfoHash", typeof(LiveCardRegistrationEntity));
    }
}
