/*
 * Loads all tax codes with their paid and collected account links and their consolidated child
 * codes, and flattens those relations into ids on each projection. The prefetch paths fetch only
 * the account record id columns, and only consolidation rows with a non-null element id. Map reads
 * just those values.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class TaxCodeQueryRepository : QueryRepositoryBase<TaxCodeEntity, ITaxCodeProjection>
    {
        public IDictionary<int, ITaxCodeProjection> GetAll(IExecutionContext executionContext)
        {
            var query = new QueryFactory().TaxCode
                .WithPath(TaxCodeEntity.PrefetchPathTaxCodePaidAccount.WithInclusions(TaxCodePaidAccountFields.AccountRecordId))
                .WithPath(TaxCodeEntity.PrefetchPathTaxCodeCollectedAccount.WithInclusions(TaxCodeCollectedAccountFields.AccountRecordId))
                .WithPath(
                    TaxCodeEntity.PrefetchPathConsolidatedTaxCodesUsingTaxCodeOwner
                        .WithFilter(ConsolidatedTaxCodeFields.TaxCodeElementRecordId.IsNotNull())
                        .WithInclusions(ConsolidatedTaxCodeFields.TaxCodeElementRecordId));

            // Enumerating for ToDictionary runs Map once per fetched tax code.
            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        public static ITaxCodeProjection Map(TaxCodeEntity source)
        {
            var target = source.Copy<TaxCodeEntity, ITaxCodeProjection, ITaxCodeProjection>();

            // A code without a collected or paid link leaves that id as the copy produced it.
            if (source.TaxCodeCollectedAccount != null)
            {
                target.CollectedAccountId = source.TaxCodeCollectedAccount.AccountRecordId;
            }

            if (source.TaxCodePaidAccount != null)
            {
                target.PaidAccountId = source.TaxCodePaidAccount.AccountRecordId;
            }

            // Children holds the element ids of the consolidated codes. The null filter repeats
            // the prefetch filter so that the int cast never meets a null. A code with no
            // consolidations gets an empty list.
            target.Children = source.ConsolidatedTaxCodesUsingTaxCodeOwner
                .Where(x => x.TaxCodeElementRecordId != null)
                .Select(x => (int)x.TaxCodeElementRecordId)
                .ToList();
            return target;
        }
    }
}
