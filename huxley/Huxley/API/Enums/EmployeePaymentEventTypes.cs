/*
 * Lists employee payment event types numbered 2 to 7. No member has the value 1, and three of them
 * cover super payments that are created, amended or voided.
 */
namespace VALNEVIK.Huxley.API.Enums
{
    public enum EmployeePaymentEventTypes
    {
        PayrollSuperannuation = 2,
        TerminationPayment = 3,
        AccruedLeave = 4,
        PaySuperCreated = 5,
        PaySuperAmended = 6,
        PaySuperVoided = 7
    }
}
