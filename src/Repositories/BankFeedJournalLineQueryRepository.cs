/*
 * Fetches bank feed journal lines for a set of bank feed transaction ids, prefetching each line's
 * journal line and bank feed transaction. Every entity is then turned into a service API
 * projection, with the two related entities copied into nested projections and each projection's
 * Id filled from the matching RecordId.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.Huxley.Services.API;
using VALNEVIK.Huxley.Services.API.Entities;
using SD.LLBLGen.Pro.QuerySpec;
using SD.LLBLGen.Pro.QuerySpec.Adapter;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class BankFeedJournalLineQueryRepository : QueryRepositoryBase<BankFeedJournalLineEntity, ISAPIBankFeedJournalLine>
    {
        public IEnumerable<ISAPIBankFeedJournalLine> GetBankFeedJournalLinesByBankFeedTransactionIds(IExecutionContext executionContext, int[] bankFeedTransactionIds)
        {
            // Comparing the field with an int array gives an IN filter, so ids {4, 9} return lines
            // for either transaction; both prefetch paths are needed because MapISAPI reads
            // JournalLine and BankFeedTransaction.
            var query = new QueryFactory().BankFeedJournalLine
                .WithPath(BankFeedJournalLineEntity.PrefetchPathJournalLine)
                .WithPath(BankFeedJournalLineEntity.PrefetchPathBankFeedTransaction)
                .Where(BankFeedJournalLineFields.BankFeedTransactionId == bankFeedTransactionIds);

            // MapISAPI runs once per fetched entity.
            return base.ExecuteQuery<ISAPIBankFeedJournalLine>(executionContext, query, MapISAPI);
        }

        private static ISAPIBankFeedJournalLine MapISAPI(BankFeedJournalLineEntity source)
        {
            // The two selectors name the related members, which are filled explicitly further down
            // rather than through this copy.
            var projection = CloneFactory.Copy<BankFeedJournalLineEntity, ISAPIBankFeedJournalLine, ISAPIBankFeedJournalLine>(source, _ => _.JournalLine, _ => _.BankFeedTransaction);
            
            ((dynamic)projection).Id = source.RecordId;

            // A related entity that the prefetch did not load is null and is skipped, leaving that
            // nested member as the first copy produced it.
            if (source.JournalLine != null)
            {
                projection.JournalLine = CloneFactory.Copy<JournalLineEntity, ISAPIJournalLine, ISAPIJournalLine>(source.JournalLine);
                ((dynamic)projection.JournalLine).Id = source.JournalLine.RecordId;
            }

            if (source.BankFeedTransaction != null)
            {
                projection.BankFeedTransaction = CloneFactory.Copy<BankFeedTransactionEntity, ISAPIBankFeedTransaction, ISAPIBankFeedTransaction>(source.BankFeedTransaction);
                ((dynamic)projection.BankFeedTransaction).Id = source.BankFeedTransaction.RecordId;
            }

            return projection;
        }
    }
}
