/*
 * Loads the one licence row through the base class's ExecuteQuery and maps it into an
 * ILicenceProjection with CloneFactory, implementing ILicenceQueryRepository.
 */
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.API.Repositories;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class LicenceQueryRepository : QueryRepositoryBase<LicenceEntity, ILicenceProjection>, ILicenceQueryRepository
    {
        public ILicenceProjection GetLicence(IExecutionContext executionContext)
        {
            var query = new QueryFactory().Licence;
            // Single requires exactly one licence row. It throws when the table is empty or holds
            // more than one row, so callers never receive null.
            return ExecuteQuery(executionContext, query, Map).Single();
        }

        private ILicenceProjection Map(LicenceEntity source)
        {
            return CloneFactory.Copy<LicenceEntity, ILicenceProjection, ILicenceProjection>(source);
        }
    }
}
