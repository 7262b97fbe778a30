/*
 * Extends the account validation view with banking details, an opening balance and an optional
 * foreign opening balance. It also stores four classification flags that can be set apart from
 * AccountType.
 */
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.ValueObjects;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IAccountProjection : IAccountValidationProjection
    {
        IAccountBankDetail BankingDetails { get; set; }
        MutableAmount OpeningBalance { get; set; }
        decimal? OpeningBalanceForeign { get; set; }
        /// <summary>
        /// These four flags share their names with the extension methods, but as stored values they
        /// do not follow AccountType by themselves. The extension methods work them out from the
        /// type, and IsPaymentAccount also checks BankingDetails.
        /// </summary>
        bool IsCredit { get; set; }
        bool IsProfitAndLossAccount { get; set; }
        bool IsBalanceSheetAccount { get; set; }
        bool IsPaymentAccount { get; set; }
    }
}
