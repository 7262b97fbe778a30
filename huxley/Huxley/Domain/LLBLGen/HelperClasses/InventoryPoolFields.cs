/*
 * Creates new EntityField2 references to the ItemId and Type fields of InventoryPoolEntity
 * whenever either property is read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class InventoryPoolFields
    {
        public static EntityField2 ItemId => new EntityField2("ItemId", typeof(InventoryPoolEntity));
        public static EntityField2 Type => new EntityField2("Type", typeof(InventoryPoolEntity));
    }
}
