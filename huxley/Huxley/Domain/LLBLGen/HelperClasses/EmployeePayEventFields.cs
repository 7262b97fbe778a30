/*
 * Provides fresh EntityField2 references to EmployeePayEventEntity's PayrunId, CreationDate and
 * EmployeePaymentEventId fields. EmployeePaymentEventId can be matched against
 * EmployeePaymentEventLineFields.EmployeePaymentEventId within the same query.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class EmployeePayEventFields
    {
        public static EntityField2 PayrunId => new EntityField2("PayrunId", typeof(EmployeePayEventEntity));
        public static EntityField2 CreationDate => new EntityField2("CreationDate", typeof(EmployeePayEventEntity));
        public static EntityField2 EmployeePaymentEventId => new EntityField2("EmployeePaymentEventId", typeof(EmployeePayEventEntity));
    }
}
