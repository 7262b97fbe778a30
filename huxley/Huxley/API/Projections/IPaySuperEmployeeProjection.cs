/*
 * Extends an employee's super registration with one payment event line id, its payroll category
 * type, an optional contributions basis, and the fund id.
 */
using VALNEVIK.Huxley.API.Entities.PayrollAU;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IPaySuperEmployeeProjection : IPaySuperEmployeeRegistrationProjection
    {
        int EmployeePaymentEventLineId { get; set; }
        PayrollCategoryType PayrollCategoryType { get; set; }
        int? PayrollContributionsBasis { get; set; }
        int SuperannuationFundId { get; set; }
    }
}
