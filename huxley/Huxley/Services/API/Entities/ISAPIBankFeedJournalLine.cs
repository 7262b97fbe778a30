/*
 * Entity contract linking one journal line to one bank feed transaction. Both links are settable.
 */
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.Services.API;

namespace VALNEVIK.Huxley.Services.API.Entities
{
    public interface ISAPIBankFeedJournalLine : IEntity
    {
        ISAPIJournalLine JournalLine { get; set; }
        ISAPIBankFeedTransaction BankFeedTransaction { get; set; }
    }
}
