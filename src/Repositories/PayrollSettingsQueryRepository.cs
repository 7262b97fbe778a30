/*
 * Reads payroll settings as a single projection, treating the settings table as holding one
 * relevant row. The query is capped at one row and mapped through the generic entity copy.
 */
using System.Linq;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class PayrollSettingsQueryRepository : QueryRepositoryBase<PayrollSettingEntity, IPayrollSettingsProjection>, IPayrollSettingsQueryRepository
    {
        public IPayrollSettingsProjection GetAll(IExecutionContext executionContext)
        {
            // Limit(1) means only the first row the database returns is read; any further rows are
            // ignored.
            var query = new QueryFactory().PayrollSetting.Limit(1);

            // Returns the default value, null for this interface type, when the table has no rows.
            return ExecuteQuery(executionContext: executionContext, query: query, map: Map).FirstOrDefault();
        }

        public static IPayrollSettingsProjection Map(PayrollSettingEntity source)
        {
            return source.Copy<PayrollSettingEntity, IPayrollSettingsProjection, IPayrollSettingsProjection>();
        }
    }
}
