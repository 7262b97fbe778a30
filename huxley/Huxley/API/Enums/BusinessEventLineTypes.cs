/*
 * Lists four business event line kinds for purchase applications and receipts, numbered 1 to 4.
 */
namespace VALNEVIK.Huxley.API.Enums
{
    public enum BusinessEventLineTypes
    {
        PurchaseCreditApplicationToAmount = 1,
        PurchasePrepaymentApplication = 2,
        ReceiveObjectWithProjectionReceipt = 3,
        ReceiveObjectWithCashReceipt = 4
    }
}
