/*
 * Exposes EntityField2 references to IdentifierSequenceEntity's type, event type, account, format
 * specifier, prefix and sequence number id fields. Each one is built anew from its name string on
 * every property read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class IdentifierSequenceFields
    {
        public static EntityField2 Type => new EntityField2("Type", typeof(IdentifierSequenceEntity));
        public static EntityField2 EventType => new EntityField2("EventType", typeof(IdentifierSequenceEntity));
        public static EntityField2 AccountId => new EntityField2("AccountId", typeof(IdentifierSequenceEntity));
        public static EntityField2 FormatSpecifier => new EntityField2("FormatSpecifier", typeof(IdentifierSequenceEntity));
        public static EntityField2 Prefix => new EntityField2("Prefix", typeof(IdentifierSequenceEntity));
        /// <summary>
        /// SequenceNumberId is a field of its own, separate from FormatSpecifier and Prefix, so a
        /// query reads each one individually.
        /// </summary>
        public static EntityField2 SequenceNumberId => new EntityField2("SequenceNumberId", typeof(IdentifierSequenceEntity));
    }
}
