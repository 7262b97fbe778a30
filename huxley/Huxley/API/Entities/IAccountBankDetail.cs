/*
 * Exposes a settable integer id that points to a banking details record.
 */
namespace VALNEVIK.Huxley.API.Entities
{
    public interface IAccountBankDetail
    {
        int BankingDetailsId { get; set; }
    }
}
