/*
 * Lists payment events: business events of type 4 are queried with their account and card
 * prefetched, narrowed by the optional supplier and date filter from CreateFilter, run through the
 * base ExecuteQuery, and each row is flattened by Map. Map reads only the card and account fields
 * named in the inclusions, so the two must change together.
 */
namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
	using VALNEVIK.ARLive.API;
	using VALNEVIK.ARLive.Dynamic;
	using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
	using VALNEVIK.Huxley.API.ApplicationServices.Container;
	using VALNEVIK.Huxley.API.Projections;
	using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
	using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
	using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
	using VALNEVIK.Huxley.Services.API.Events;
	using SD.LLBLGen.Pro.ORMSupportClasses;
	using SD.LLBLGen.Pro.QuerySpec;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public class CashPaymentEventQueryRepository : QueryRepositoryBase<BusinessEventEntity, IPaymentEventProjection>
	{
		public bool IsIncludedInElectronicPayment(IExecutionContext context, ISAPIBusinessEvent businessEvent)
		{
			return false;
		}

		public IList<IPaymentEventProjection> GetPaymentEvents(IExecutionContext executionContext, IGetPaymentEventsFilter filter)
		{
			var query = this.GetQuery(filter);

			return this.ExecuteQuery(executionContext, query, Map).ToList();
		}

		private EntityQuery<BusinessEventEntity> GetQuery(IGetPaymentEventsFilter filter)
		{
			var queryFactory = new QueryFactory();
			var cardPrefetchPath = BusinessEventEntity.PrefetchPathCard;
			// The card relation gets a left join hint before the path is attached, and Map copes
			// with an event whose Card is null.
			cardPrefetchPath.Relation.HintForJoins = JoinHint.Left;

			return queryFactory
				.BusinessEvent
				.Where(BusinessEventFields.Type == 4)
				.WithPath(BusinessEventEntity.PrefetchPathAccount.WithInclusions(
					AccountFields.AccountName,
					AccountFields.Identifier))
				.WithPath(cardPrefetchPath.WithInclusions(
					CardFields.IsIndividual,
					CardFields.Name,
					CardFields.Name2,
					CardFields.CompanyName))
				.Where(CreateFilter(filter));
		}

		private static PredicateExpression CreateFilter(IGetPaymentEventsFilter filter)
		{
			// A null filter, or one with no values set, yields this empty predicate; each value
			// present adds one condition joined with AND.
			var predicate = new PredicateExpression();

			if (filter == null)
			{
				return predicate;
			}

			if (filter.SupplierId.HasValue)
			{
				predicate.AddWithAnd(BusinessEventFields.CardId == filter.SupplierId.Value);
			}

			if (filter.FromDate.HasValue)
			{
				// FromDate is cut to midnight, so a value of 14:30 still includes that day's
				// earlier events.
				predicate.AddWithAnd(BusinessEventFields.DateOccurred >= filter.FromDate.Value.Date);
			}

			if (filter.ToDate.HasValue)
			{
				// EndOfDay sets 23:59:59 with no fractional second, so an event at 23:59:59.5 on
				// ToDate is not matched.
				predicate.AddWithAnd(BusinessEventFields.DateOccurred <= EndOfDay(filter.ToDate.Value));
			}

			return predicate;
		}

		private static DateTime EndOfDay(DateTime source)
		{
			return new DateTime(source.Year, source.Month, source.Day, 23, 59, 59);
		}

		public static IPaymentEventProjection Map(BusinessEventEntity source)
		{
			var target = ARLiveDynamicType<IPaymentEventProjection>.NewInstance();

			// Both amounts are nullable, so one missing value makes the sum null and Amount
			// becomes 0; 100 plus 10 tax gives 110.
			var billAmount = source.CachedAmount + source.CachedTaxAmount;
			target.Id = source.RecordId;
			target.DateOccurred = source.DateOccurred;
			target.EventUid = source.Uid?.ToString();
			// The ?? binds tighter than ?:, so CompanyName or the placeholder applies when the
			// card is missing or not individual; Name2 Ann and Name Lee give Ann Lee.
			target.SupplierName = source.Card?.IsIndividual == true
				? (source.Card.Name2 + " " + source.Card.Name)
				: source.Card?.CompanyName ?? "(not specified)";
			target.Amount = billAmount.GetValueOrDefault();
			target.LifecycleUid = source.LifecycleUid;
			target.AccountId = source.AccountId.GetValueOrDefault();
			// string.Join writes null parts as empty, so an event with no account yields a single
			// space.
			target.PaidFromAccount = string.Join(" ", source.Account?.Identifier, source.Account?.AccountName);

			return target;
		}
	}
}
