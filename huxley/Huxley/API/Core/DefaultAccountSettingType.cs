/*
 * Names default account setting kinds with explicit values from 1 to 3.
 */
namespace VALNEVIK.Huxley.API.Core
{
    public enum DefaultAccountSettingType
    {
        AccountsPayablePaymentAccount = 1,
        ExportToMaster = 2,
        PaymentsNotLinkedToInvoices_AccountsReceivableV2 = 3
    }
}
