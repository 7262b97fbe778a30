namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    using System.Collections.Generic;
    using System.Linq;

    using VALNEVIK.ARLive.API;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
    using VALNEVIK.Huxley.API.Entities;
    using VALNEVIK.Huxley.API.Extensions;
    using VALNEVIK.Huxley.API.Projections;
    using VALNEVIK.Huxley.API.ValueObjects;
    using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

    using SD.LLBLGen.Pro.ORMSupportClasses;
    using SD.LLBLGen.Pro.QuerySpec;
    using SD.LLBLGen.Pro.QuerySpec.Adapter;

    /// <summary>
    /// The account query repository.
    /// </summary>
    public class AccountQueryRepository : QueryRepositoryBase<AccountEntity, IAccountProjection>
    {
        /// <summary>
        /// This method retrieves a dictionary of all accounts with their identifiers as keys.
        /// </summary>
        /// <param name="executionContext">
        /// The <see cref="IExecutionContext"/> instance containing the data necessary to retrieve the list of accounts.
        /// </param>
        /// <returns>
        /// A dictionary where the key is the identifier of the accounts and the value is the <see cref="IAccountProjection"/>.
        /// </returns>
        public IDictionary<int, IAccountProjection> GetAll(IExecutionContext executionContext)
        {
            EntityQuery<AccountEntity> query = new QueryFactory().Account
                                               .WithPath(AccountEntity.PrefetchPathAccountBankDetails);

            return this.ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        /// <summary>
        /// This method retrieves the account by its identifier.
        /// </summary>
        /// <param name="executionContext">
        /// The <see cref="IExecutionContext"/> instance containing the data necessary to retrieve the Account.
        /// </param>
        /// <param name="ids">
        /// A list of identifiers of the Accounts to retrieve.
        /// </param>
        /// <returns>
        /// A collection of Account mapped to the <see cref="IAccountProjection"/>.
        /// </returns>
        public IDictionary<int, IAccountProjection> GetByIds(IExecutionContext executionContext, int[] ids)
        {
            EntityQuery<AccountEntity> query = new QueryFactory().Account
                                               .WithPath(AccountEntity.PrefetchPathAccountBankDetails)
                                               .Where(AccountFields.RecordId.In(ids));

            return this.ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        /// <summary>
        /// This method retrieves the previous account by it's identifier.
        /// </summary>
        /// <param name="executionContext">
        /// The <see cref="IExecutionContext"/> instance containing the data necessary to retrieve the Account.
        /// </param>
        /// <param name="accountType">
        /// The Account type.
        /// </param>
        /// <param name="identifier">
        /// The Account identifier.
        /// </param>
        /// <returns>
        /// Account mapped to the <see cref="IAccountProjection"/>.
        /// </returns>
        public IAccountProjection GetPreviousAccount(
            IExecutionContext executionContext,
            AccountType accountType,
            string identifier)
        {
            EntityQuery<AccountEntity> query = new QueryFactory().Account
                .WithPath(AccountEntity.PrefetchPathAccountBankDetails)
                .Where(AccountFields.AcctType == (short)accountType)
                .AndWhere(AccountFields.Identifier.LesserThan(identifier))
                .OrderBy(AccountFields.Identifier.Descending());

            return this.ExecuteQuery(executionContext, query, Map).FirstOrDefault();
        }

        /// <summary>
        /// This method retrieves the account entities bi id.
        /// </summary>
        /// <param name="executionContext">
        /// The <see cref="IExecutionContext"/> instance containing the data necessary to retrieve the Account.
        /// </param>
        /// <param name="id">
        /// The identifier of the Account to retrieve children for.
        /// </param>
        /// <returns>
        /// A collection of Account mapped to the <see cref="AccountEntity"/>.
        /// </returns>
        public IEnumerable<AccountEntity> GetChildrenByIdReturnEntity(IExecutionContext executionContext, int id)
        {
            EntityQuery<AccountEntity> query = new QueryFactory().Account
                .Where(AccountFields.ParentPtr == id)
                .OrderBy(AccountFields.Identifier.Ascending());

            return this.ExecuteQuery(executionContext, query, MapToEntity).ToList();
        }

        /// <summary>
        /// This method maps an <see cref="AccountEntity"/> to an <see cref="AccountEntity"/>.
        /// </summary>
        /// <param name="source">
        /// The entity to be mapped.
        /// </param>
        /// <returns>
        /// An <see cref="AccountEntity"/>.
        /// </returns>
        public static AccountEntity MapToEntity(AccountEntity source)
        {
            return source;
        }

        /// <summary>
        /// This method maps an <see cref="AccountEntity"/> to an <see cref="IAccountProjection"/> projection.
        /// </summary>
        /// <param name="source">
        /// The entity to be mapped.
        /// </param>
        /// <returns>
        /// An <see cref="IAccountProjection"/> projection.
        /// </returns>
        public static IAccountProjection Map(AccountEntity source)
        {
            var target = source.Copy<AccountEntity, IAccountProjection, IAccountProjection>();

            if (source.AccountBankDetails.Count > 0)
            {
                var bankDetail = source.AccountBankDetails[0];

                target.BankingDetails = bankDetail.Copy<AccountBankDetailEntity, IAccountBankDetail, IAccountBankDetail>();
                target.BankingDetails.BankingDetailsId = bankDetail.BankingDetailsId;
            }

            target.OpeningBalance = new MutableAmount { Value = source.ConversionOpeningBalance };
            target.OpeningBalanceForeign = source.ForeignCurrencyId == null
                ? null
                : (decimal?)source.ConversionOpeningBalanceForeign;

            target.IsCredit = target.IsCredit();

            target.IsProfitAndLossAccount = target.IsProfitAndLossAccount();

            target.IsBalanceSheetAccount = target.IsBalanceSheetAccount();

            target.IsPaymentAccount = target.IsPaymentAccount();

            return target;
        }
    }
}
