/*
 * Exposes an employee payment event's lines as a get-only collection of line objects.
 */
using System.Collections.Generic;

namespace VALNEVIK.Huxley.API.Entities.PayrollAU
{
    public interface IEmployeePaymentEvent
    {
        ICollection<IEmployeePaymentEventLineBase> Lines { get; }
    }
}
