/*
 * Names a single payment event line kind, HourlyWages, with the value 1.
 */
namespace VALNEVIK.Huxley.API.Enums
{
    public enum EmployeePaymentEventLineType
    {
        HourlyWages = 1
    }
}
