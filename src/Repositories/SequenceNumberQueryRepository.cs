/*
 * Reads identifier sequences with their sequence numbers, and finds event identifiers already
 * written into document descriptions beyond a sequence's last issued number. The sequence lookups
 * join SequenceNumber with IdentifierSequence and prefetch the related sequences. Map then merges
 * the first related sequence and the number row into one projection. The allocation lookups rely
 * on three raw SQL expression fields built by GetLastNumber, GetEventId and GetFilterColumn. These
 * strip prefixes and zero-pad numbers to a common width, so a text comparison against the last
 * number follows numeric order. The LastNumber expression is built once and shared by every query.
 */
namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    using VALNEVIK.ARLive.API;
    using VALNEVIK.ARLive.API.Entities;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.ARLive.QueryRepository.API.Repositories;
    using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
    using VALNEVIK.Huxley.API;
    using VALNEVIK.Huxley.API.Enums;
    using VALNEVIK.Huxley.API.Projections;
    using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
    using VALNEVIK.Huxley.DataAccessLayer.LLBLGen.Repositories;
    using SD.LLBLGen.Pro.ORMSupportClasses;
    using SD.LLBLGen.Pro.QuerySpec;
    using SD.LLBLGen.Pro.QuerySpec.Adapter;
    using System;
    using System.Collections.Generic;
    using System.Linq;    

    public partial class SequenceNumberQueryRepository : QueryRepositoryBase<SequenceNumberEntity, ISequenceNumberProjection>, ISequenceNumberQueryRepository
    {
        /// <summary>
        /// Built once when the type initializes and reused by every allocation query, since it
        /// depends on no argument.
        /// </summary>
        private static readonly EntityField2 LastNumber = GetLastNumber(); 

        public IDictionary<int, ISequenceNumberProjection> GetAccountIdentifierSequenceNumbersByAccountIds(IExecutionContext executionContext, int[] accountIds)
        {                    
            if (accountIds == null)
            {
                throw new ArgumentNullException("accountIds");
            }

            if (accountIds.Length == 0)
            {
                return new Dictionary<int, ISequenceNumberProjection>();
            }

            // Duplicate ids collapse here before they reach the IN list.
            HashSet<int> accountIdSet = new HashSet<int>(accountIds);

            var query = new QueryFactory()
                            .SequenceNumber
                            .From(
                                QueryTarget.InnerJoin(IdentifierSequenceEntity.Relations.SequenceNumberEntityUsingSequenceNumberId)
                                )
                            .WithPath(SequenceNumberEntity.PrefetchPathIdentifierSequences)
                            .Where(IdentifierSequenceFields.Type == IdentifierSequenceType.AccountIdentifierSequence
                                   & IdentifierSequenceFields.AccountId.In(accountIdSet));                            

            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        public IDictionary<int, ISequenceNumberProjection> GetIdentifierSequenceNumbers(IExecutionContext executionContext)
        {            
            var query = new QueryFactory()
                .SequenceNumber
                .From(
                    QueryTarget.InnerJoin(IdentifierSequenceEntity.Relations.SequenceNumberEntityUsingSequenceNumberId)
                    )
                .WithPath(SequenceNumberEntity.PrefetchPathIdentifierSequences)
                .Where(IdentifierSequenceFields.Type == IdentifierSequenceType.IdentifierSequence);

            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }
        
        /// <summary>
        /// First() throws if the prefetched sequence collection is empty. The sequence is copied
        /// first, and the filled projection is then handed as the target factory to the second
        /// Copy, which adds the sequence number entity's fields to it.
        /// </summary>
        public static ISequenceNumberProjection Map(SequenceNumberEntity source)
        {
            var sequence = source.IdentifierSequences.First();
            var sequenceProjection = CloneFactory.Copy<IdentifierSequenceEntity, ISequenceNumberProjection, ISequenceNumberProjection>(sequence);

            return CloneFactory.Copy<SequenceNumberEntity, ISequenceNumberProjection, ISequenceNumberProjection>(source, () => sequenceProjection);
        }

        public IEventSequenceNumberAllocationProjection GetAllocatedSequenceNumbersByIdentifierSequenceEventType(
            IExecutionContext executionContext, IdentifierSequenceEventType eventType)
        {
            // The allocation is identified by the event type's integer value.
            var result = ARLiveDynamicType<IEventSequenceNumberAllocationProjection>.NewInstance();
            ((IIdentity)result).Id = (int)eventType;

            var queryFactory = new QueryFactory();

            switch (eventType)
            {
                // Invoice numbers are looked for in Sale business events, sale quotes and sale
                // orders; bill numbers are looked for in the Purchase equivalents. The results of
                // all three queries are merged into one set.
                case IdentifierSequenceEventType.InvoiceNumber:
                    result.EventIds = GetSingleFieldAllocations(executionContext, 
                        BuildBusinessEventAllocationQuery(eventType, BusinessEventOfType.Sale),
                        CreateDynamicSequenceNumbersQuery<SaleQuoteEntity>(eventType, queryFactory, queryFactory.SaleQuote, SaleQuoteFields.Description),
                        CreateDynamicSequenceNumbersQuery<SaleOrderEntity>(eventType, queryFactory, queryFactory.SaleOrder, SaleOrderFields.Description)
                        );
                    break;
                case IdentifierSequenceEventType.BillNumber:
                    result.EventIds = GetSingleFieldAllocations(executionContext, 
                        BuildBusinessEventAllocationQuery(eventType, BusinessEventOfType.Purchase),
                        CreateDynamicSequenceNumbersQuery<PurchaseQuoteEntity>(eventType, queryFactory, queryFactory.PurchaseQuote, PurchaseQuoteFields.Description),
                        CreateDynamicSequenceNumbersQuery<PurchaseOrderEntity>(eventType, queryFactory, queryFactory.PurchaseOrder, PurchaseOrderFields.Description)
                        );
                    break;
                // Any other event type is rejected with an application exception.
                default:
                    throw new HuxleyApplicationException(ExceptionCodes.UnhandledOperation);
            }

            return result;
        }

        public IDictionary<int, IAccountIdentifierSequenceNumberAllocationProjection> GetAllocatedSequenceNumbersByAccountIds(IExecutionContext executionContext, int[] accountIds)
        {
            if (accountIds == null)
            {
                throw new ArgumentNullException("accountIds");
            }

            if (accountIds.Length == 0)
            {
                return new Dictionary<int, IAccountIdentifierSequenceNumberAllocationProjection>();
            }

            var accountIdSet = new HashSet<int>(accountIds);

            var queryFactory = new QueryFactory();
            // Business events are joined to account sequences on account id, so each event is
            // tested against its own account's prefix and last number.
            var query = queryFactory
                            .BusinessEvent
                            .From(
                                QueryTarget.InnerJoin(queryFactory.IdentifierSequence).On(IdentifierSequenceFields.AccountId == BusinessEventFields.AccountId)
                                           .InnerJoin(queryFactory.SequenceNumber).On(IdentifierSequenceFields.SequenceNumberId == SequenceNumberFields.RecordId)
                                )
                            .Where(IdentifierSequenceFields.Type == IdentifierSequenceType.AccountIdentifierSequence
                                   & IdentifierSequenceFields.AccountId.In(accountIdSet)
                                   & GetFilterColumn(BusinessEventFields.Description) == 1
                                   & GetEventId(BusinessEventFields.Description).GreaterThan(LastNumber))
                            .Select(
                                IdentifierSequenceFields.AccountId.As("AccountId"),
                                GetEventId(BusinessEventFields.Description).As("EventID"))
                            .WithProjector(row => new KeyValuePair<int, string>((int)row["AccountId"], (string)row["EventID"]));

            // ToLookup groups the event ids by account, and it returns an empty sequence for an
            // account that has no rows.
            var allocatedEventIds = FetchQuery(executionContext, query).ToLookup(a => a.Key, a => a.Value);

            var result = new Dictionary<int, IAccountIdentifierSequenceNumberAllocationProjection>();

            // Every distinct requested id gets an entry, with an empty EventIds set when nothing
            // was found.
            foreach (var accountId in accountIdSet)
            {
                var allocation = ARLiveDynamicType<IAccountIdentifierSequenceNumberAllocationProjection>.NewInstance();
                ((IIdentity)allocation).Id = accountId;
                allocation.EventIds = new HashSet<string>(allocatedEventIds[accountId]);
                result.Add(accountId, allocation);
            }

            return result;
        }

        /// <summary>
        /// Limits the business events to the given BusinessEventOfType before the shared
        /// sequence-number filtering is applied.
        /// </summary>
        private static DynamicQuery<string> BuildBusinessEventAllocationQuery(IdentifierSequenceEventType eventType, BusinessEventOfType businessEventType)
        {
            var queryFactory = new QueryFactory();

            return CreateDynamicSequenceNumbersQuery<BusinessEventEntity>(eventType, queryFactory,
                queryFactory.BusinessEvent.Where(BusinessEventFields.Type == businessEventType),
                BusinessEventFields.Description);
        }

        /// <summary>
        /// The IdentifierSequence join is conditioned only on the event type, so each source row is
        /// paired with every sequence of that event type. The Where clause then keeps rows whose
        /// description fits a sequence's prefix and whose padded number exceeds that sequence's
        /// LastNumber.
        /// </summary>
        private static DynamicQuery<string> CreateDynamicSequenceNumbersQuery<TEntity>(IdentifierSequenceEventType eventType, QueryFactory queryFactory,
            EntityQuery<TEntity> source, EntityField2 descriptionField)
            where TEntity : IEntityCore
        {
            return source
                .From(
                    QueryTarget.InnerJoin(queryFactory.IdentifierSequence).On(IdentifierSequenceFields.EventType == eventType)
                               .InnerJoin(queryFactory.SequenceNumber).On(IdentifierSequenceFields.SequenceNumberId == SequenceNumberFields.RecordId)
                    )
                .Where(IdentifierSequenceFields.Type == IdentifierSequenceType.IdentifierSequence
                       & GetFilterColumn(descriptionField) == 1
                       & GetEventId(descriptionField).GreaterThan(LastNumber))
                .Select(GetEventId(descriptionField).As("EventID"))
                .WithProjector(row => (string)row["EventID"]);
        }

        /// <summary>
        /// Queries run one after another on a single adapter opened from the execution context's
        /// connection. Ids found by more than one query are stored once.
        /// </summary>
        private static HashSet<string> GetSingleFieldAllocations(IExecutionContext executionContext, params DynamicQuery<string>[] queries)
        {
            // There is a better way to do this, but the required SQL functions are specific to Postgres. The evaluate function is valid in SQL server, just not in LLBL
            // So, performance of thousands of sequence numbers will be poor because we are doing everything locally.
            
            HashSet<string> result = new HashSet<string>();

            using (IAdapterContext context = AdapterContextFactory.CreateAdapterContext(executionContext.Connection))
            using (var adapter = new HuxleyAdapter(context.DbConnection))
            {
                foreach (var query in queries)
                {
                    foreach (var row in adapter.FetchQuery(query))
                    {
                        result.Add(row);
                    }
                }
            }

            return result;
        }

        private static EntityField2 GetLastNumber()
        {
            // Placeholder {0} is the zero-string literal and {1} is
            // SequenceNumberFields.LastNumber. Example: LastNumber 42 gives '000000000042';
            // LEN('42') = 2 is below 10, so SUBSTRING starts at position 2 and yields the
            // 11-character '00000000042'.
            var result = new DbFunctionCall(
                @"
                (SUBSTRING( {IdentifierSequenceFields.FormatSpecifier} + {SequenceNumberFields.LastNumber},
                            CASE    WHEN LEN({IdentifierSequenceFields.FormatSpecifier}) < LEN({SequenceNumberFields.LastNumber}) THEN LEN({IdentifierSequenceFields.FormatSpecifier}) 
                                    ELSE LEN({SequenceNumberFields.LastNumber}) 
                                    END, 
                            2048)
                )"
                    .Replace("{IdentifierSequenceFields.FormatSpecifier}", "LTRIM(RTRIM({0}))")
                    .Replace("{SequenceNumberFields.LastNumber}", "CAST({1} AS NVARCHAR)"),
                "0000000000",   // {0}
                SequenceNumberFields.LastNumber);

            return new EntityField2("LastNumber", result);
        }
        
        /// <summary>
        /// Placeholders are {0} for the zero string, {1} for the description and {2} for the
        /// prefix. Example: prefix 'INV' and description 'INV0042' give the inner part '0042'
        /// (taken from position 4). SUBSTRING('00000000000042', 4, 2048) then gives '00000000042',
        /// which is the same 11-character width as GetLastNumber, so a string comparison matches
        /// numeric order. The result contains digits only; the prefix is not part of it.
        /// </summary>
        private static EntityField2 GetEventId(EntityField2 descriptionField)
        {
            // EventId: re-create the EventId from the description... note EventId is the trimmed prefix + numbers, hence the 'trimmed' description in the inner SQL

            var result = new DbFunctionCall(
                "SUBSTRING({IdentifierSequenceFields.FormatSpecifier} + {EventID}, LEN({EventID}), 2048)"
                    .Replace("{EventID}", "SUBSTRING({DescriptionTable.Description}, LEN({IdentifierSequenceFields.Prefix}) + 1, 2048)")
                    .Replace("{IdentifierSequenceFields.Prefix}", "LTRIM(RTRIM({2}))")
                    .Replace("{DescriptionTable.Description}", "LTRIM(RTRIM({1}))")
                    .Replace("{IdentifierSequenceFields.FormatSpecifier}", "LTRIM(RTRIM({0}))"),
                "0000000000",   // {0}
                descriptionField,
                IdentifierSequenceFields.Prefix);

            return new EntityField2("EventID", result);
        }

        /// <summary>
        /// Gives 1 when a non-empty trimmed prefix matches the start of the trimmed description,
        /// for example prefix 'INV' with 'INV0042'. It also gives 1 when the prefix is empty and
        /// the description lies textually between '0' and '9999999999'. Otherwise it gives 0, for
        /// example 'PO7' with prefix 'INV'. Placeholder {0} is the prefix here and {1} is the
        /// description.
        /// </summary>
        private static EntityField2 GetFilterColumn(EntityField2 descriptionField)
        {
            var result = new DbFunctionCall(
            @"
                (CASE   WHEN LEN({IdentifierSequenceFields.Prefix}) > 0 AND SUBSTRING({DescriptionTable.Description}, 1, LEN({IdentifierSequenceFields.Prefix})) = {IdentifierSequenceFields.Prefix} THEN 1 
                        WHEN LEN({IdentifierSequenceFields.Prefix}) = 0 AND {DescriptionTable.Description} between '0' AND '9999999999' THEN 1 
                        ELSE 0 
                        END)"
                    .Replace("{IdentifierSequenceFields.Prefix}", "LTRIM(RTRIM({0}))")
                    .Replace("{DescriptionTable.Description}", "LTRIM(RTRIM({1}))"),
                IdentifierSequenceFields.Prefix,
                descriptionField);

            return new EntityField2("FilterColumn", result);
        }
    }
}
