/*
 * Extends the payroll detail validation view for one employee. It holds a read-only employee id, a
 * count of earlier pays this month, a fund description, the employee, and an optional income
 * stream. It also holds an origin country, standard pay lines and termination details.
 */
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Enums;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IEmployeePayrollDetailProjection : IEmployeePayrollDetailValidationProjection
    {
        int EmployeeId { get; }
        int PreviousPaysThisMonth { get; set; }
        string SuperannuationFundDescription { get; set; }
        IEmployeeProjection Employee { get; set; }
        IncomeStreamOptions? IncomeStream { get; set; }
        string OriginCountry { get; set; }
        /// <summary>
        /// StandardPay is get-only, so callers change its lines through the collection and cannot
        /// replace it.
        /// </summary>
        ICollection<IEmployeePayrollDetailsLine> StandardPay { get; }
        IEmployeeTerminationProjection EmployeeTerminationDetails { get; set; }
    }
}
