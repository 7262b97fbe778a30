/*
 * Links a pay event to one settable employee payment event.
 */
namespace VALNEVIK.Huxley.API.Entities.PayrollAU
{
    public interface IEmployeePayEvent
    {
        IEmployeePaymentEvent EmployeePaymentEvent { get; set; }
    }
}
