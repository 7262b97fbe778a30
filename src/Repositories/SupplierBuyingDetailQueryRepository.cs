/*
 * Reports whether any supplier buying detail uses a given account as its expense account. It runs
 * an existence check instead of loading rows, and it has no base class or projection mapping.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class SupplierBuyingDetailQueryRepository
    {
        public bool HasAccountLinkedSupplierBuyingDetail(IExecutionContext executionContext, int accountId)
        {
            var queryFactory = new QueryFactory();
            // Only ExpenseAccountId is compared with accountId.
            return queryFactory.Exists<SupplierBuyingDetailEntity>(SupplierBuyingDetailFields.ExpenseAccountId == accountId, executionContext);
        }
    }
}
