/*
 * Entity contract with no members beyond IEntity. ISAPIBankFeedJournalLine refers to it.
 */
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.Services.API
{
    public interface ISAPIBankFeedTransaction : IEntity
    {
    }
}
