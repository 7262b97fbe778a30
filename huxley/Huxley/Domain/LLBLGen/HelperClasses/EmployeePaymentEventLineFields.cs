/*
 * Exposes the fields of the employee payment event line entity as EntityField2 references, with
 * one new object per property read. EmployeePaymentEventId ties a line to its payment event. Type,
 * Amount, Hours, AccountId and PayrollCategoryId carry the line's own values.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class EmployeePaymentEventLineFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(EmployeePaymentEventLineEntity));
        public static EntityField2 EmployeePaymentEventId => new EntityField2("EmployeePaymentEventId", typeof(EmployeePaymentEventLineEntity));
        public static EntityField2 Type => new EntityField2("Type", typeof(EmployeePaymentEventLineEntity));
        public static EntityField2 Amount => new EntityField2("Amount", typeof(EmployeePaymentEventLineEntity));
        public static EntityField2 AccountId => new EntityField2("AccountId", typeof(EmployeePaymentEventLineEntity));
        public static EntityField2 Hours => new EntityField2("Hours", typeof(EmployeePaymentEventLineEntity));
        public static EntityField2 PayrollCategoryId => new EntityField2("PayrollCategoryId", typeof(EmployeePaymentEventLineEntity));
        /// <summary>
        /// IsLiabilityPaid is a separate field from Type, so selecting lines by paid status needs
        /// its own predicate on this field.
        /// </summary>
        public static EntityField2 IsLiabilityPaid => new EntityField2("IsLiabilityPaid", typeof(EmployeePaymentEventLineEntity));
    }
}
