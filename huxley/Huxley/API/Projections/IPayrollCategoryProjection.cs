/*
 * Payroll category projection that adds to the validation projection a type, wage type, system
 * flag, group calculator key and optional basis and limit ids. The three id arrays are settable
 * while the scalar members are read-only, so implementers can fill those lists after the object is
 * created.
 */
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.Enums.Payroll;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IPayrollCategoryProjection : IPayrollCategoryValidationProjection
    {
        PayrollCategoryType Type { get; }
        int[] AssociatedCalculationPayrollCategoryIds { get; set; }
        int[] AssociatedLimitPayrollCategoryIds { get; set; }
        WagePayrollCategoryType? WageType { get; }
        bool IsSystem { get; }
        string GroupCalculatorKey { get; }
        int? CalculationBasis { get; }
        int? CalculationBasisPayrollCategoryId { get; }
        int? LimitPayrollCategoryId { get; }
        int[] LinkedHourlyWagesPayrollCategoryIds { get; set; }
    }
}
