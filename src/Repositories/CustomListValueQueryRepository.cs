/*
 * Loads every custom list value with its parent custom list and the card links that use it, then
 * flattens those related rows into the projection. GetAll requests both prefetch paths so that Map
 * can read CustomList and CardCustomListValues from the loaded entity.
 */
using System.Collections.Generic;
using System.Linq;
using BrightSword.SwissKnife;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class CustomListValueQueryRepository : QueryRepositoryBase<CustomListValueEntity, ICustomListValueProjection>
    {
        public IDictionary<int, ICustomListValueProjection> GetAll(IExecutionContext executionContext)
        {
            var queryFactory = new QueryFactory();
            var query = queryFactory
                .CustomListValue
                .WithPath(CustomListValueEntity.PrefetchPathCardCustomListValues)
                .WithPath(CustomListValueEntity.PrefetchPathCustomList);
            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        public static ICustomListValueProjection Map(CustomListValueEntity source)
        {
            var result = CloneFactory.Copy<CustomListValueEntity, ICustomListValueProjection, ICustomListValueProjection>(source);
            // Takes the parent list's ListIndex, or falls back to -1 when there is no CustomList.
            result.ListIndex = source.CustomList.Maybe(x => x.ListIndex, -1);
            // Collects the card record id of each linked card row, so a value with no links gives
            // an empty array.
            result.CardRecordIds = source.CardCustomListValues.Select(a => a.CardRecordId).ToArray();

            return result;
        }
    }
}
