/*
 * Entity joining an account to a banking details record; AccountEntity loads these rows by
 * AccountId.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class AccountBankDetailEntity : CommonEntityBase
    {
        public int AccountId { get; set; }
        public int BankingDetailsId { get; set; }
    }
}
