/*
 * Reads journal transactions with their lines and answers date and existence questions about them.
 * The two list queries prefetch JournalLines so that Map can build each transaction and attach its
 * lines in record-id order, each line pointing back to its parent projection. The remaining
 * methods run scalar or existence queries straight from the execution context instead of going
 * through the base class fetch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.API.Entities;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class JournalTransactionQueryRepository : QueryRepositoryBase<JournalTransactionEntity, IJournalTransaction>
    {
        public IEnumerable<IJournalTransaction> GetJournalTransactionByBusinessEventId(IExecutionContext context, List<int> businessEventIds)
        {
            var query = new QueryFactory()
                .JournalTransaction
                .WithPath(JournalTransactionEntity.PrefetchPathJournalLines)
                .Where(JournalTransactionFields.BusinessEventId.In(businessEventIds));

            // ToList makes the deferred map run now, while the caller waits.
            return ExecuteQuery(context, query, Map).ToList();
        }

        public IEnumerable<IJournalTransaction> GetAll(IExecutionContext executionContext)
        {
            var query = new QueryFactory().JournalTransaction
                .WithPath(JournalTransactionEntity.PrefetchPathJournalLines);

            return ExecuteQuery(executionContext, query, Map).ToList();
        }

        public static IJournalTransaction Map(JournalTransactionEntity source)
        {
            // The copy skips BusinessEvent. Id is then set through a dynamic call, so it binds at
            // run time to the Id member of the concrete target.
            var target = source.Copy<JournalTransactionEntity, IJournalTransaction, IJournalTransaction>(_ => _.BusinessEvent);
            ((dynamic)target).Id = source.RecordId;

            // Lines are added in ascending RecordId order, so records 7, 3 and 5 end up as 3, 5,
            // 7.
            foreach (var el in source.JournalLines.OrderBy(el => el.RecordId))
            {
                // Navigation and back-reference members are excluded from the copy. JournalParent
                // is then pointed at the new transaction projection, not at the entity.
                var journalLine = el.Copy<JournalLineEntity, IJournalLine, IJournalLine>(_ => _.JournalParent, _ => _.JournalTransaction, _ => _.Job, _ => _.BankFeedJournalLines);
                ((dynamic)journalLine).Id = el.RecordId;
                journalLine.JournalParent = target;
                target.JournalLines.Add(journalLine);
            }

            return target;
        }

        public DateTime? GetPreviousReconciledDate(IExecutionContext context, int accountId, DateTime reconciliationDate)
        {
            var query = new QueryFactory()
                .JournalLine
                .Where(JournalLineFields.AccountRecordId == accountId)
                .Where(JournalLineFields.ReconciledDate < reconciliationDate)
                .Select(JournalLineFields.ReconciledDate.Max());

            return query.FetchScalar<DateTime?>(context);
        }

        public bool HasJournalTransactionsBeforeDate(IExecutionContext executionContext, int businessEventId, DateTime dateOccurred)
        {
            var queryFactory = new QueryFactory();
            // The comparison uses dateOccurred.Date, which drops the time of day, so transactions
            // earlier on the cutoff day itself do not count.
            var predicate = (JournalTransactionFields.BusinessEventId == businessEventId)
                .And(JournalTransactionFields.DateOccurred < dateOccurred.Date);
            var query = queryFactory.JournalTransaction
                .Select(JournalTransactionFields.RecordId)
                .Any(predicate);

            return query.Exists(executionContext);
        }

        public bool AreThereAnyJournalTransactionsForAccount(IExecutionContext executionContext, int accountId)
        {
            var queryFactory = new QueryFactory();
            var predicate = JournalLineFields.AccountRecordId == accountId;

            // Checks whether any journal line references the account, using an existence query
            // instead of loading rows.
            var query = queryFactory.JournalLine
                .Select(JournalLineFields.RecordId)
                .Any(predicate);

            return query.Exists(executionContext);
        }
    }
}
