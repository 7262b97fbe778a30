/*
 * Supplies new EntityField2 references to the CardId and BankingDetailsId fields of
 * EmployeePayAllocationEntity on every property access, for use in LLBLGen predicates.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class EmployeePayAllocationFields
    {
        public static EntityField2 CardId => new EntityField2("CardId", typeof(EmployeePayAllocationEntity));
        public static EntityField2 BankingDetailsId => new EntityField2("BankingDetailsId", typeof(EmployeePayAllocationEntity));
    }
}
