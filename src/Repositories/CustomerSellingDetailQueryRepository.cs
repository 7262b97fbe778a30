/*
 * Reports whether any customer selling detail row uses the given account as its income account. It
 * does this through the Exists helper on a new QueryFactory, passing the predicate and the
 * execution context.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class CustomerSellingDetailQueryRepository
    {
        public bool HasAccountLinkedCustomerSellingDetail(IExecutionContext executionContext, int accountId)
        {
            return new QueryFactory().Exists<CustomerSellingDetailEntity>(CustomerSellingDetailFields.IncomeAccountId == accountId, executionContext);
        }
    }
}
