/*
 * Reads the form payment settings row through an adapter opened on the execution context's
 * connection, then builds an IFormPaymentSettings from it with CloneFactory.
 */
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Forms;
using VALNEVIK.Huxley.DataAccessLayer.LLBLGen.Repositories;
using VALNEVIK.Huxley.DataAccessLayer.LLBLGen.Repositories.Utilities;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using SD.LLBLGen.Pro.QuerySpec.Adapter;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class FormPaymentSettingsQueryRepository
    {
        public IFormPaymentSettings GetFormPaymentSettings(IExecutionContext executionContext)
        {
            var query = new QueryFactory().FormPaymentSetting;
            
            // Both usings dispose the adapter context and the adapter when the method returns, so
            // the returned value is built before they go away.
            using (var context = AdapterContextFactory.CreateAdapterContext(executionContext.Connection))
            using (var adapter = new HuxleyAdapter(context.DbConnection))
            {
                // Only the first fetched row is used. The null-conditional guards a null fetch
                // result, and with no row the method returns null instead of a mapped value.
                var entity = adapter.FetchQueryEntity<FormPaymentSettingEntity>(query)?.FirstOrDefault();
                return entity != null ? Map(entity) : null;
            }
        }
        
        private static IFormPaymentSettings Map(FormPaymentSettingEntity source)
        {
            return CloneFactory.Copy<FormPaymentSettingEntity, IFormPaymentSettings, IFormPaymentSettings>(source);
        }
    }
}
