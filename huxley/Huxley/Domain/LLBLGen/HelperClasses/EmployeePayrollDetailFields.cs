/*
 * Supplies EntityField2 references to the employee payroll detail entity's fields: the employee
 * link, the account, termination and fund ids, personal data and pay frequency. Each property read
 * constructs a new instance from the quoted field name and EmployeePayrollDetailEntity. Callers
 * can therefore alias or change one returned field without affecting another or a later read.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class EmployeePayrollDetailFields
    {
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(EmployeePayrollDetailEntity));
        /// <summary>
        /// EmployeeId and RecordId are distinct fields, so a predicate meant to select by employee
        /// has to use EmployeeId rather than RecordId.
        /// </summary>
        public static EntityField2 EmployeeId => new EntityField2("EmployeeId", typeof(EmployeePayrollDetailEntity));
        public static EntityField2 WagesExpenseAccountId => new EntityField2("WagesExpenseAccountId", typeof(EmployeePayrollDetailEntity));
        public static EntityField2 EmploymentBasis => new EntityField2("EmploymentBasis", typeof(EmployeePayrollDetailEntity));
        public static EntityField2 TerminationDetailsId => new EntityField2("TerminationDetailsId", typeof(EmployeePayrollDetailEntity));
        public static EntityField2 SuperannuationFundId => new EntityField2("SuperannuationFundId", typeof(EmployeePayrollDetailEntity));
        public static EntityField2 Gender => new EntityField2("Gender", typeof(EmployeePayrollDetailEntity));
        public static EntityField2 DateOfBirth => new EntityField2("DateOfBirth", typeof(EmployeePayrollDetailEntity));
        public static EntityField2 TaxFileNumber => new EntityField2("TaxFileNumber", typeof(EmployeePayrollDetailEntity));
        public static EntityField2 SuperannuationFundMembershipNumber => new EntityField2("SuperannuationFundMembershipNumber", typeof(EmployeePayrollDetailEntity));
        public static EntityField2 PayFrequency => new EntityField2("PayFrequency", typeof(EmployeePayrollDetailEntity));
    }
}
