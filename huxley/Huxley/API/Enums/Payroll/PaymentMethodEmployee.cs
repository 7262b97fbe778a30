/*
 * Lists employee payment methods with explicit values from 1 to 3.
 */
namespace VALNEVIK.Huxley.API.Enums.Payroll
{
    public enum PaymentMethodEmployee
    {
        BSB = 1,
        NZBankingAccount = 2,
        AUPayID = 3
    }
}
