/*
 * Reads the company settings record and copies it as a whole into ICompanySettingsProjection for
 * ICompanySettingsQueryRepository callers.
 */
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.API.Repositories;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class CompanySettingsQueryRepository : QueryRepositoryBase<CompanySettingEntity, ICompanySettingsProjection>,
        ICompanySettingsQueryRepository
    {
        public ICompanySettingsProjection GetCompanySettings(IExecutionContext executionContext)
        {
            var query = new QueryFactory().CompanySetting;

            // Without a Limit, Single throws both when the settings table is empty and when it
            // holds more than one row.
            return ExecuteQuery(executionContext, query, Map).Single();
        }

        private ICompanySettingsProjection Map(CompanySettingEntity source)
        {
            return CloneFactory.Copy<CompanySettingEntity, ICompanySettingsProjection, ICompanySettingsProjection>(source);
        }
    }
}
