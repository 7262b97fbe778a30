/*
 * Finds the bank feed transactions linked to the given business events by fetching the journal
 * transactions for those events and walking journal lines, then bank feed journal lines, down to
 * each bank feed transaction. Only the record id and date of each bank feed transaction are
 * loaded, and each is mapped to a transaction projection.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class BankFeedTransactionQueryRepository : QueryRepositoryBase<BankFeedTransactionEntity, IBankFeedTransactionProjection>
    {
        public IEnumerable<IBankFeedTransactionProjection> GetBankFeedTransactionsOnlyWithDateByBusinessEventIds(IExecutionContext executionContext, params int[] ids)
		{
			// WithInclusions restricts the deepest prefetch to RecordId and Date, so the other
			// fields of the mapped projections are not loaded from the database.
			var query = new QueryFactory().JournalTransaction
					.WithPath(JournalTransactionEntity.PrefetchPathJournalLines
						.WithSubPath(JournalLineEntity.PrefetchPathBankFeedJournalLines
							.WithSubPath(BankFeedJournalLineEntity.PrefetchPathBankFeedTransaction
								.WithInclusions(BankFeedTransactionFields.RecordId, BankFeedTransactionFields.Date))))
					.Where(JournalTransactionFields.BusinessEventId == ids);


			// The flattening yields one projection per bank feed journal line, so a bank feed
			// transaction reached through two journal lines appears twice in the result.
			return this.FetchQueryEntity(executionContext, query)
						.SelectMany(a => a.JournalLines)
						.SelectMany(jl => jl.BankFeedJournalLines)
						.Select(bl => Map(bl.BankFeedTransaction));
		}

        private static IBankFeedTransactionProjection Map(BankFeedTransactionEntity source)
        {
            return CloneFactory.Copy<BankFeedTransactionEntity, IBankFeedTransactionProjection, IBankFeedTransactionProjection>(source);
        }
    }
}
