/*
 * Entity for an account row with type, identifier, parent pointer, name, opening balances and
 * currency. Its bank details child collection is loaded by a prefetch path that matches
 * AccountBankDetail.AccountId to this account's RecordId.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class AccountEntity : CommonEntityBase
    {
        public short AcctType { get; set; }
        public string Identifier { get; set; }
        public int ParentPtr { get; set; }
        public string AccountName { get; set; }
        public decimal ConversionOpeningBalance { get; set; }
        public decimal ConversionOpeningBalanceForeign { get; set; }
        /// <summary>
        /// ForeignCurrencyId is nullable, unlike the two conversion opening balance columns.
        /// </summary>
        public int? ForeignCurrencyId { get; set; }
        public int AccountNumber { get; set; }

        /// <summary>
        /// Read-only alias that returns AcctType; set AcctType to change it.
        /// </summary>
        public short AccountType => AcctType;

        public EntityCollection<AccountBankDetailEntity> AccountBankDetails { get; } = new EntityCollection<AccountBankDetailEntity>();

        /// <summary>
        /// A new prefetch element is built on each read, and its name string equals the collection
        /// property's name.
        /// </summary>
        public static IPrefetchPathElement2 PrefetchPathAccountBankDetails => new PrefetchPathElement2(new EntityRelation(AccountFields.RecordId, AccountBankDetailFields.AccountId), "AccountBankDetails");
    }
}
