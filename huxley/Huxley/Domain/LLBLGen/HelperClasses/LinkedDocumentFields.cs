/*
 * Provides fresh EntityField2 references for LinkedDocumentEntity. Its event link is
 * BusinessEventLifecycleUid, comparable with BusinessEventFields.LifecycleUid rather than with
 * RecordId; the class also exposes DocumentId and LastModified.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class LinkedDocumentFields
    {
        public static EntityField2 BusinessEventLifecycleUid => new EntityField2("BusinessEventLifecycleUid", typeof(LinkedDocumentEntity));
        public static EntityField2 DocumentId => new EntityField2("DocumentId", typeof(LinkedDocumentEntity));
        public static EntityField2 LastModified => new EntityField2("LastModified", typeof(LinkedDocumentEntity));
    }
}
