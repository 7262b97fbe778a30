using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.API.Repositories;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class CardRegisterQueryRepository : QueryRepositoryBase<CardRegisterEntity, ICardRegisterProjection>, ICardRegisterQueryRepository
    {
        public static ICardRegisterProjection Map(CardRegisterEntity source)
        {
            return CloneFactory.Copy<CardRegisterEntity, ICardRegisterProjection, ICardRegisterProjection>(source);
        }
    }
}
