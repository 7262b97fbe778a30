/*
 * Exposes an employee payment template's read-only payment method.
 */
using VALNEVIK.Huxley.API.Enums.Payroll;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IEmployeePaymentTemplate
    {
        PaymentMethodEmployee PaymentMethod { get; }
    }
}
