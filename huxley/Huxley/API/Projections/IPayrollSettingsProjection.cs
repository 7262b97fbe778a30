/*
 * Payroll settings projection adding a read-only CurrentYear to the validation interface.
 */
namespace VALNEVIK.Huxley.API.Projections
{
    public interface IPayrollSettingsProjection : IPayrollSettingsValidationProjection
    {
        int CurrentYear { get; }
    }
}
