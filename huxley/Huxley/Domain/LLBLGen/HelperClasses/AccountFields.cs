/*
 * Gives AccountEntity field descriptors for its key, type, identifier, parent pointer and name.
 * Each property returns a new EntityField2 whose name string matches the property name. Because
 * the string is separate from the property, renaming a property does not rename the field it
 * denotes.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class AccountFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(AccountEntity));
        public static EntityField2 AcctType => new EntityField2("AcctType", typeof(AccountEntity));
        public static EntityField2 Identifier => new EntityField2("Identifier", typeof(AccountEntity));
        public static EntityField2 ParentPtr => new EntityField2("ParentPtr", typeof(AccountEntity));
        public static EntityField2 AccountName => new EntityField2("AccountName", typeof(AccountEntity));
    }
}
