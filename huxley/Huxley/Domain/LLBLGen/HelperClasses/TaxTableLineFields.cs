/*
 * Gives the TaxTableId field of TaxTableLineEntity as a new EntityField2 per read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class TaxTableLineFields
    {
        public static EntityField2 TaxTableId => new EntityField2("TaxTableId", typeof(TaxTableLineEntity));
    }
}
