/*
 * Query-building handles for SequenceNumberEntity's RecordId and LastNumber fields, rebuilt on
 * every read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class SequenceNumberFields
    {
        /// <summary>
        /// IdentifierSequenceRelations joins IdentifierSequenceFields.SequenceNumberId to this
        /// field.
        /// </summary>
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(SequenceNumberEntity));
        public static EntityField2 LastNumber => new EntityField2("LastNumber", typeof(SequenceNumberEntity));
    }
}
