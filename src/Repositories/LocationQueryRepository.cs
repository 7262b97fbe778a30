/*
 * Reads location records and returns them as location projections, either all of them or only the
 * one flagged as primary. Both methods run their query through the inherited ExecuteQuery with the
 * static Map, which turns each fetched entity into an ILocationProjection through CloneFactory.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Huxley.DataAccessLayer.LLBLGen.Repositories.Utilities;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class LocationQueryRepository : QueryRepositoryBase<LocationEntity, ILocationProjection>
    {
        public IDictionary<int, ILocationProjection> GetAll(IExecutionContext executionContext)
        {
            var query = new QueryFactory().Location;

            // The key of each entry comes from the parameterless ToDictionary extension, not from
            // this method.
            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        public ILocationProjection GetDefaultLocation(IExecutionContext executionContext)
        {
            var query = new QueryFactory().Location
                .Where(LocationFields.IsPrimary.IsTrue());

            // If no location is flagged primary this returns null. If several are, the first row
            // is taken, and the query sets no order.
            return ExecuteQuery(executionContext, query, Map).FirstOrDefault();
        }

        public static ILocationProjection Map(LocationEntity source)
        {
            return CloneFactory.Copy<LocationEntity, ILocationProjection, ILocationProjection>(source);
        }
    }
}
