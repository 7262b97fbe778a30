/*
 * Checks whether any profit split allocation points at one of the given accounts, either as its
 * retained earnings account or as its current earnings account.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Entities.ProfitSplit;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;
using System.Collections.Generic;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class ProfitSplitAllocationQueryRepository 
        : QueryRepositoryBase<ProfitSplitAllocationEntity, IProfitSplitAllocation>
    {
        public bool AreThereAnyProfitSplitAllocationForAccounts(IExecutionContext executionContext, List<int> accountIds)
        {
            // For example, for accounts 5 and 9, an allocation whose retained earnings account is
            // 9 makes the result true even if its current earnings account is neither.
            var allocationExistsForAccountsQuery = new QueryFactory().ProfitSplitAllocation.Select(ProfitSplitAllocationFields.RecordId)
                .Any(ProfitSplitAllocationFields.RetainedEarningsAccountRecordId.In(accountIds)
                    .Or(ProfitSplitAllocationFields.CurrentEarningsAccountRecordId.In(accountIds)));

            return allocationExistsForAccountsQuery.Exists(executionContext);
        }
    }
}
