/*
 * Lists business event kinds; the values are not contiguous, jumping from 1 to 5.
 */
namespace VALNEVIK.Huxley.API.Enums
{
    public enum BusinessEventOfType
    {
        GeneralAccountingEvent = 1,
        Sale = 5,
        SaleOrder = 6,
        Purchase = 7,
        PaySalaryAndWages = 10
    }
}
