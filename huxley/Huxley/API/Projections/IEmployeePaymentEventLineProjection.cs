/*
 * Narrows the payment event line interface for projections and adds no members of its own.
 */
using VALNEVIK.Huxley.API.Entities.PayrollAU;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IEmployeePaymentEventLineProjection : IEmployeePaymentEventLine
    {
    }
}
