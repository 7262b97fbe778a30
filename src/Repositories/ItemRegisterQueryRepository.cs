/*
 * Maps item register entities to their projection through the generic entity copy, with no extra
 * field handling.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;
using SD.LLBLGen.Pro.QuerySpec.Adapter;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.DataAccessLayer.LLBLGen.Repositories;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class ItemRegisterQueryRepository : QueryRepositoryBase<ItemRegisterEntity, IItemRegisterProjection>
    {
        /// <summary>
        /// Public and static so other repositories or queries can pass it as a map delegate; it
        /// returns the copy unchanged, unlike ItemQueryRepository.Map, which adjusts a flag.
        /// </summary>
        public static IItemRegisterProjection Map(ItemRegisterEntity source)
        {
            return source.Copy<ItemRegisterEntity, IItemRegisterProjection, IItemRegisterProjection>();
        }
    }
}
