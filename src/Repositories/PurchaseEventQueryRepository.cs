/*
 * Reads purchase business events with their supplier card and turns each one into an
 * IPurchaseEventProjection carrying gross amount, balance due and a bill status. GetPurchaseEvents
 * picks a path from the filter's ShowAttached flag. One path is an LLBLGen QuerySpec query whose
 * entities Map converts. The other is hand-built SQL that also excludes events linked in
 * LinkedDocument, read column by column from a data reader. Both paths apply the same optional
 * supplier, date-range and open-only conditions and derive status through GetBillStatus.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.API.Repositories;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.ApplicationServices.Container;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.DataAccessLayer.LLBLGen.Repositories;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.Huxley.Presentation.API.PresentationEntities;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class PurchaseEventQueryRepository :
        QueryRepositoryBase<BusinessEventEntity, IPurchaseEventProjection>
    {
        #region Indices
        /// <summary>
        /// Column ordinals used by ReadIntoProjection; each must equal the position of its column
        /// in HideAttachedSelect, so reordering or inserting a selected column means renumbering
        /// these.
        /// </summary>
        private const int IdxAmount = 0;
        private const int IdxPaid = 1;
        private const int IdxRecordId = 2;
        private const int IdxDateOccurred = 3;
        private const int IdxDescription = 4;
        private const int IdxUid = 5;
        private const int IdxLifecycleUid = 6;
        private const int IdxReferenceForCard = 7;
        private const int IdxIsIndividual = 8;
        private const int IdxCompanyName = 9;
        private const int IdxName = 10;
        private const int IdxName2 = 11;
        #endregion
        #region Hide Attached Clause Fragments

        /// <summary>
        /// Amount is gross (net plus tax) and Paid is applied minus allocated, computed in SQL so
        /// the reader gets the same two figures Map derives from entity fields.
        /// </summary>
        private const string HideAttachedSelect =
            @"SELECT BusinessEvent.CachedAmount + BusinessEvent.CachedTaxAmount AS Amount, BusinessEvent.AppliedAmount - BusinessEvent.AllocatedAmount AS Paid, BusinessEvent.RecordID, BusinessEvent.DateOccurred, BusinessEvent.Description, BusinessEvent.UID, BusinessEvent.LifecycleUID, BusinessEvent.ReferenceForCard, Card.IsIndividual, Card.CompanyName, Card.Name, Card.Name2";

        private const string HideAttachedFrom =
            @"FROM BusinessEvent INNER JOIN Card ON BusinessEvent.CardID = Card.RecordID";

        private const string HideAttachedType =
            @"WHERE BusinessEvent.Type = 7";

        /// <summary>
        /// Drops every event whose LifecycleUID has any row in LinkedDocument; the ShowAttached
        /// query has no such condition.
        /// </summary>
        private const string HideAttachedClause =
            "AND NOT EXISTS (SELECT * FROM LinkedDocument WHERE BusinessEventLifecycleUID = BusinessEvent.LifecycleUID)";

        #endregion

        /// <summary>
        /// The filter must not be null here, since ShowAttached is read before either path runs.
        /// </summary>
        public IEnumerable<IPurchaseEventProjection> GetPurchaseEvents(
            IExecutionContext executionContext,
            IGetPurchaseEventsFilter filter)
        {
            var factory = new QueryFactory();

            return filter.ShowAttached
                ? ShowAttached(executionContext, factory, filter)
                : HideAttached(executionContext, factory, filter);
        }

        private IEnumerable<IPurchaseEventProjection> ShowAttached(
            IExecutionContext context,
            QueryFactory factory,
            IGetPurchaseEventsFilter filter)
        {
            // Only the four Card fields Map needs for the supplier name come through the prefetch
            // path, and Map reads source.Card, so it relies on the card being loaded with the
            // event.
            var query = factory.BusinessEvent
                .Where(BusinessEventFields.Type == BusinessEventOfType.Purchase)
                .WithPath(
                    BusinessEventEntity.PrefetchPathCard.WithInclusions(
                        CardFields.IsIndividual,
                        CardFields.Name,
                        CardFields.Name2,
                        CardFields.CompanyName
                    )
                )
                .Where(CreateFilter(filter));

            return ExecuteQuery(context, query, Map);
        }


        /// <summary>
        /// Builds an AND-ed predicate from whichever filter values are set; a null filter or one
        /// with nothing set yields an empty predicate. Dates are cut to midnight and the upper
        /// bound is the start of the day after ToDate, so ToDate at 15:30 gives DateOccurred &lt;
        /// next day 00:00 and the whole ToDate day is included.
        /// </summary>
        private static PredicateExpression CreateFilter(IGetPurchaseEventsFilter filter)
        {
            var predicate = new PredicateExpression();

            if (filter == null) return predicate;

            if (filter.SupplierId.HasValue)
                predicate.AddWithAnd(BusinessEventFields.CardId == filter.SupplierId.Value);

            if (filter.FromDate.HasValue)
                predicate.AddWithAnd(BusinessEventFields.DateOccurred >= filter.FromDate.Value.Date);

            if (filter.ToDate.HasValue)
                predicate.AddWithAnd(BusinessEventFields.DateOccurred < filter.ToDate.Value.Date.AddDays(1));

            if (!filter.IsStatusAll)
                predicate.AddWithAnd(IsOpenBill());

            return predicate;
        }

        /// <summary>
        /// CachedAmount &gt; Applied − Allocated − Tax is the same inequality as CachedAmount + Tax
        /// &gt; Applied − Allocated, which FilterOpenOnly writes directly and GetBillStatus calls
        /// Active; e.g. amount 100, tax 10, applied 80, allocated 0 gives 100 &gt; 70, so the bill
        /// is kept.
        /// </summary>
        private static IPredicate IsOpenBill()
        {
            return BusinessEventFields.CachedAmount.GreaterThan(
                BusinessEventFields.AppliedAmount - BusinessEventFields.AllocatedAmount -
                BusinessEventFields.CachedTaxAmount);
        }

        public class EventProjection
        {
            public decimal? CachedAmount { get; set; }
            public decimal? CachedTaxAmount { get; set; }
            public decimal? AppliedAmount { get; set; }
            public decimal? AllocatedAmount { get; set; }
            public int RecordId { get; set; }
            public DateTime DateOccurred { get; set; }
            public string Description { get; set; }
            public Guid? Uid { get; set; }
            public Guid? LifecycleUid { get; set; }
            public string ReferenceForCard { get; set; }
            public bool IsIndividual { get; set; }
            public string CompanyName { get; set; }
            public string Name { get; set; }
            public string Name2 { get; set; }
        }

        /// <summary>
        /// The sums are nullable, so a null in either operand makes the result null; BalanceDue
        /// then stays null while Amount falls back to zero. An individual supplier shows as Name2,
        /// a space, then Name.
        /// </summary>
        private static IPurchaseEventProjection Map(BusinessEventEntity source)
        {
            var amount = source.CachedAmount + source.CachedTaxAmount;
            var appliedAmount = source.AppliedAmount - source.AllocatedAmount;

            var projection = ARLiveDynamicType<IPurchaseEventProjection>.NewInstance();

            projection.Id = source.RecordId;
            projection.DateOccurred = source.DateOccurred;
            projection.EventId = source.Description;
            projection.EventUid = source.Uid;
            projection.CustomerPurchaseOrderIdentifier = source.ReferenceForCard;
            projection.SupplierName = source.Card.IsIndividual
                ? $"{source.Card.Name2} {source.Card.Name}"
                : source.Card.CompanyName;

            projection.BalanceDue = amount - appliedAmount;
            projection.Status = GetBillStatus(amount, appliedAmount);
            projection.Amount = amount.GetValueOrDefault();
            projection.LifecycleUid = source.LifecycleUid;

            return projection;
        }

        /// <summary>
        /// Null amount gives None, more owed than paid gives Active, equal gives ClosedComplete,
        /// overpaid gives ClosedOverpaid; e.g. 110 against 80 is Active, 110 against 120 is
        /// ClosedOverpaid. A null appliedAmount with a non-null amount makes all three lifted
        /// comparisons false, so it also ends at None.
        /// </summary>
        public static PurchaseRegisterStatus GetBillStatus(decimal? amount, decimal? appliedAmount)
        {
            if (!amount.HasValue) return PurchaseRegisterStatus.None;
            if (amount > appliedAmount) return PurchaseRegisterStatus.Active;
            if (amount == appliedAmount) return PurchaseRegisterStatus.ClosedComplete;
            if (amount < appliedAmount) return PurchaseRegisterStatus.ClosedOverpaid;
            return PurchaseRegisterStatus.None;
        }

        private static IEnumerable<IPurchaseEventProjection> HideAttached(IExecutionContext context,
            QueryFactory factory, IGetPurchaseEventsFilter filter)
        {
            // Starts a fresh list holding the fixed prefix and passes it through each FilterFns
            // entry in turn, each appending its AND fragment to that same list; a new list per
            // call keeps one request's fragments out of the next.
            var query = FilterFns.Aggregate(
                new List<string> {HideAttachedPrefix},
                (current, fn) => fn(filter, current)
            );

            var sql = string.Join(" ", query);

            // The finally block below closes the connection and disposes the command and adapter
            // even when reading throws.
            var adapter = AdapterContextFactory.CreateAdapterContext(context.Connection);

            if (adapter.DbConnection.State != ConnectionState.Open)
                adapter.DbConnection.Open();


            var command = adapter.DbConnection.CreateCommand();

            try
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql;
                // Parameters are added under the same conditions the fragment functions used, so
                // every @ name in the SQL has a value. ToArray forces the lazy reader to run now;
                // returning the iterator itself would read after the finally block had disposed
                // the command and closed the connection.
                AddFilterParameters(command, filter);
                return ReadIntoProjection(command).ToArray();
            }
            finally
            {
                command.Dispose();
                adapter.DbConnection.Close();
                adapter.Dispose();
            }
        }

        private static void AddFilterParameters(IDbCommand command, IGetPurchaseEventsFilter filter)
        {
            if (filter.SupplierId.HasValue)
                AddParameter(command, "@SupplierId", filter.SupplierId.Value);

            if (filter.FromDate.HasValue)
                AddParameter(command, "@FromDate", filter.FromDate.Value.Date);

            if (filter.ToDate.HasValue)
                AddParameter(command, "@ToDateExclusive", filter.ToDate.Value.Date.AddDays(1));
        }

        private static void AddParameter(IDbCommand command, string name, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Yields one projection per row while the reader stays open. NULL amount columns become
        /// zero, so Amount is never null here and Status is always Active, ClosedComplete or
        /// ClosedOverpaid, never None.
        /// </summary>
        private static IEnumerable<IPurchaseEventProjection> ReadIntoProjection(IDbCommand command)
        {
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var projection = ARLiveDynamicType<IPurchaseEventProjection>.NewInstance();

                    var amount = FromNullableDecimal(reader[IdxAmount]);
                    var appliedAmount = FromNullableDecimal(reader[IdxPaid]);

                    projection.Id = (int) reader[IdxRecordId];
                    projection.DateOccurred = (DateTime) reader[IdxDateOccurred];
                    projection.EventId = reader[IdxDescription].ToString();
                    projection.EventUid = UidFromColumn(reader[IdxUid]);
                    projection.CustomerPurchaseOrderIdentifier = reader[IdxReferenceForCard].ToString();
                    projection.SupplierName = (bool) reader[IdxIsIndividual]
                        ? string.Join(" ", reader[IdxName2], reader[IdxName])
                        : reader[IdxCompanyName].ToString();
                    projection.BalanceDue = amount - appliedAmount;
                    projection.Status = GetBillStatus(amount, appliedAmount);
                    projection.Amount = amount;
                    projection.LifecycleUid = UidFromColumn(reader[IdxLifecycleUid]);

                    yield return projection;
                }
            }
        }

        /// <summary>
        /// A NULL column arrives as DBNull and maps to null; any other value is unboxed as a Guid.
        /// </summary>
        private static Guid? UidFromColumn(object column)
        {
            return column is DBNull ? null : (Guid?) column;
        }

        private static decimal FromNullableDecimal(object src)
        {
            if (src is decimal v) return v;
            return decimal.Zero;
        }

        /// <summary>
        /// Fixed start of every raw query, with its four parts separated by single spaces.
        /// </summary>
        private static readonly string HideAttachedPrefix = string.Join(
            " ",
            HideAttachedSelect,
            HideAttachedFrom,
            HideAttachedType,
            HideAttachedClause
        );

        /// <summary>
        /// HideAttached applies these in this order; each takes the filter and the accumulated
        /// fragment list and returns that same list, possibly with one more AND clause.
        /// </summary>
        private static readonly Func<IGetPurchaseEventsFilter, List<string>, List<string>>[] FilterFns =
        {
            FilterSupplier,
            FilterFromDate,
            FilterToDate,
            FilterOpenOnly
        };

        private static List<string> FilterSupplier(IGetPurchaseEventsFilter filter, List<string> source)
        {
            if (!filter.SupplierId.HasValue) return source;

            source.Add("AND BusinessEvent.CardID = @SupplierId");
            return source;
        }

        private static List<string> FilterFromDate(IGetPurchaseEventsFilter filter, List<string> source)
        {
            if (!filter.FromDate.HasValue) return source;

            source.Add("AND BusinessEvent.DateOccurred >= @FromDate");
            return source;
        }

        private static List<string> FilterToDate(IGetPurchaseEventsFilter filter, List<string> source)
        {
            if (!filter.ToDate.HasValue) return source;

            source.Add("AND BusinessEvent.DateOccurred < @ToDateExclusive");
            return source;
        }

        /// <summary>
        /// Inlines the open-bill inequality with no parameter, so AddFilterParameters has nothing
        /// to add for it; skipped when the filter asks for all statuses.
        /// </summary>
        private static List<string> FilterOpenOnly(IGetPurchaseEventsFilter filter, List<string> source)
        {
            if (filter.IsStatusAll) return source;

            source.Add(
                "AND BusinessEvent.CachedAmount + BusinessEvent.CachedTaxAmount > BusinessEvent.AppliedAmount - BusinessEvent.AllocatedAmount");
            return source;
        }
    }
}
