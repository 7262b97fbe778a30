/*
 * Reads profit split records with their allocations prefetched and turns each into the
 * IProfitSplit form through Map. Each method builds a QueryFactory query, runs it through the base
 * class's ExecuteQuery with Map as the projection, and then shapes the result into a dictionary, a
 * list or a single item. Single-item lookups return null when no row matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API.Entities.ProfitSplit;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
	public class ProfitSplitQueryRepository : QueryRepositoryBase<ProfitSplitEntity, IProfitSplit>
	{
		public IDictionary<int, IProfitSplit> GetAll(IExecutionContext executionContext)
		{
			var query = new QueryFactory().ProfitSplit
				.WithPath(ProfitSplitEntity.PrefetchPathProfitSplitAllocations);
			var queryResult = ExecuteQuery(executionContext, query, Map);
			// Keys are the mapped Id, which Map copies from RecordId; ToDictionary throws if two
			// results share an Id.
			return queryResult.ToDictionary(a => a.Id);
		}

		public IProfitSplit GetCurrentProfitSplit(IExecutionContext executionContext)
		{
			var factory = new QueryFactory();
			// The inner join keeps only the split whose fiscal year and last fiscal month equal
			// the accounting property's current year and last month, so the result is null if no
			// split matches that period.
			var query = factory.ProfitSplit
				.WithPath(ProfitSplitEntity.PrefetchPathProfitSplitAllocations)
				.From(QueryTarget.InnerJoin(factory.AccountingProperty).On(AccountingPropertyFields.CurrentFiscalYear == ProfitSplitFields.FiscalYear
				                                                           & AccountingPropertyFields.LastFiscalMonth == ProfitSplitFields.LastFiscalMonth))
				.Limit(1);
			var queryResult = ExecuteQuery(executionContext, query, Map);
			return queryResult.FirstOrDefault();
		}

		public IProfitSplit GetProfitSplitByBusinessEventDate(IExecutionContext executionContext, DateTime? businessEventDateOccured)
		{
			// A missing date returns null without querying.
			if (businessEventDateOccured == null)
				return null;

            int year = businessEventDateOccured.Value.Year;
            int month = businessEventDateOccured.Value.Month;
			// Picks the earliest split ending in or after the event's month: for an event in month
			// 5 of year Y, rows (Y,3), (Y,6) and (Y+1,2) give (Y,6).
			var query = new QueryFactory().ProfitSplit
				.WithPath(ProfitSplitEntity.PrefetchPathProfitSplitAllocations)
				.Where((ProfitSplitFields.FiscalYear > year).Or(
					ProfitSplitFields.FiscalYear == year &
					ProfitSplitFields.LastFiscalMonth >= month))
				.OrderBy(ProfitSplitFields.FiscalYear.Ascending(), ProfitSplitFields.LastFiscalMonth.Ascending());
			var queryResult = ExecuteQuery(executionContext, query, Map);
			return queryResult.FirstOrDefault();
		}

		public IEnumerable<IProfitSplit> GetAllProfitSplit(IExecutionContext executionContext)
		{
			var query = new QueryFactory().ProfitSplit
				.WithPath(ProfitSplitEntity.PrefetchPathProfitSplitAllocations)
				.OrderBy(ProfitSplitFields.FiscalYear.Ascending(), ProfitSplitFields.LastFiscalMonth.Ascending());
			return ExecuteQuery(executionContext, query, Map).ToList();
		}

		public IProfitSplit GetById(IExecutionContext executionContext, int id)
		{
			var query = new QueryFactory().ProfitSplit
				.WithPath(ProfitSplitEntity.PrefetchPathProfitSplitAllocations)
				.Where(ProfitSplitFields.RecordId.In(id))
				.Limit(1);
			var queryResult = ExecuteQuery(executionContext, query, Map);
			return queryResult.FirstOrDefault();
		}

		public static IProfitSplit Map(ProfitSplitEntity source)
		{
			var profitSplit = CloneFactory.Copy<ProfitSplitEntity, IProfitSplit, IProfitSplit>(source);
			((dynamic)profitSplit).Id = source.RecordId;
			// Allocations are added in LineNumber order, whatever order the prefetch returned them
			// in.
			foreach (var allocationEntity in source.ProfitSplitAllocations.OrderBy(a => a.LineNumber))
			{
				var allocation = CloneFactory.Copy<ProfitSplitAllocationEntity, IProfitSplitAllocation, IProfitSplitAllocation>(allocationEntity);
				((dynamic)allocation).Id = allocationEntity.RecordId;
				profitSplit.ProfitSplitAllocations.Add(allocation);
			}
			return profitSplit;
		}
	}
}
