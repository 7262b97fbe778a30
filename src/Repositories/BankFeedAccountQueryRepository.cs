/*
 * Three small repositories each answer one yes-or-no question: whether any bank feed account, bank
 * feed rule account or bank feed rule allocation row points at a given account id. Each builds an
 * existence query that selects only the record id and filters on the account id column, so the
 * database reports a match without any entity being materialised.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.BankFeeds;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;
using SD.LLBLGen.Pro.QuerySpec.Adapter;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class BankFeedAccountQueryRepository : QueryRepositoryBase<BankFeedAccountEntity, IBankFeedAccount>
    {
        /// <summary>
        /// Returns false when no bank feed account row has this account id; selecting only RecordId
        /// keeps the existence subquery narrow.
        /// </summary>
        public bool IsAccountReferencedByBankFeedAccounts(IExecutionContext executionContext, int accountId)
        {
            return new QueryFactory().BankFeedAccount
                .Select(BankFeedAccountFields.RecordId)
                .Any(BankFeedAccountFields.AccountId == accountId)
                .Exists(executionContext);
        }
    }

    /// <summary>
    /// Its method has the same name as the one on BankFeedRuleAllocationQueryRepository but reads a
    /// different table, so checking rule usage of an account means calling both.
    /// </summary>
    public class BankFeedRuleAccountQueryRepository : QueryRepositoryBase<BankFeedRuleAccountEntity, IBankFeedRuleAccount>
    {
        public bool IsAccountReferencedByBankFeedRules(IExecutionContext executionContext, int accountId)
        {
            // Any with the predicate followed by Exists runs a single existence check and yields
            // true as soon as one matching rule account row exists.
            return new QueryFactory().BankFeedRuleAccount
                .Select(BankFeedRuleAccountFields.RecordId)
                .Any(BankFeedRuleAccountFields.AccountId == accountId)
                .Exists(executionContext);
        }
    }

    public class BankFeedRuleAllocationQueryRepository : QueryRepositoryBase<BankFeedRuleAllocationEntity, IBankFeedRuleAllocation>
    {
        /// <summary>
        /// Covers rule allocations, which carry their own AccountId column separate from rule
        /// accounts.
        /// </summary>
        public bool IsAccountReferencedByBankFeedRules(IExecutionContext executionContext, int accountId)
        {
            return new QueryFactory().BankFeedRuleAllocation
                .Select(BankFeedRuleAllocationFields.RecordId)
                .Any(BankFeedRuleAllocationFields.AccountId == accountId)
                .Exists(executionContext);
        }
    }
}
