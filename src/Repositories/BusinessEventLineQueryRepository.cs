/*
 * Fetches the business event lines whose original event id is one of the given ids, maps each one
 * to a business event line projection, and returns the results as a dictionary keyed by integer.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;
using System.Collections.Generic;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class BusinessEventLineQueryRepository : QueryRepositoryBase<BusinessEventLineEntity, IBusinessEventLine>
    {
        public IDictionary<int, IBusinessEventLineProjection> GetBusinessEventLineByOriginalEventIds(IExecutionContext executionContext, params int[] evtIds)
		{
			// params lets callers pass ids singly or as an array, and comparing the field with the
			// array becomes an IN filter, so ids 3 and 7 return lines for either event.
			var query = new QueryFactory().BusinessEventLine
                .Where(BusinessEventLineFields.OriginalEventId == evtIds);


			return base.ExecuteQuery(executionContext, query, Map).ToDictionary();
		}

        /// <summary>
        /// Mapping delegate passed to ExecuteQuery, run once for each fetched line entity.
        /// </summary>
        private static IBusinessEventLineProjection Map(BusinessEventLineEntity source)
        {
            return CloneFactory.Copy<BusinessEventLineEntity, IBusinessEventLineProjection, IBusinessEventLineProjection>(source);
        }
    }
}
