/*
 * Empty payroll settings validation interface with no members or base interface.
 */
namespace VALNEVIK.Huxley.API.Projections
{
    public interface IPayrollSettingsValidationProjection
    {
    }
}
