/*
 * Entity for a dated activity slip with an optional hourly salary payroll category id and an
 * amount paid to the employee.
 */
using System;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class ActivitySlipEntity : CommonEntityBase
    {
        public DateTime Date { get; set; }
        public int? HourlySalaryPayrollCategoryId { get; set; }
        public decimal PaidToEmployeeAmount { get; set; }
    }
}
