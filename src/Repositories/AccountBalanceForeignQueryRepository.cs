using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.API.Repositories;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public partial class AccountBalanceForeignQueryRepository : QueryRepositoryBase<AccountBalanceForeignEntity, IAccountBalanceForeignProjection>, IAccountBalanceForeignQueryRepository
    {
        public static IAccountBalanceForeignProjection Map(AccountBalanceForeignEntity source)
        {
           return CloneFactory.Copy<AccountBalanceForeignEntity, IAccountBalanceForeignProjection, IAccountBalanceForeignProjection>(source);
        }
    }
}
