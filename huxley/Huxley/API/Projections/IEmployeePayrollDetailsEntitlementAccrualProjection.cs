/*
 * Holds an entitlement accrual keyed by the same three ids as
 * IEmployeePayrollDetailsEntitlementAccrualKey, but read-only here. Only AsOfBalance is settable,
 * while CarryOver is read-only.
 */
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IEmployeePayrollDetailsEntitlementAccrualProjection : IProjection
    {
        decimal AsOfBalance { get; set; }
        decimal CarryOver { get; }
        int EmployeePayrollDetailsId { get; }
        int EntitlementPayrollCategoryId { get; }
        int PayrollYear { get; }
    }
}
