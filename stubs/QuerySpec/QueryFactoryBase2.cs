// Stand-in for the ORM runtime (SD.LLBLGen.Pro.QuerySpec): base of the generated query factory.
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace SD.LLBLGen.Pro.QuerySpec
{
    public abstract class QueryFactoryBase2
    {
        public DynamicQuery Create()
        {
            return new DynamicQuery(new QueryParts(null));
        }

        public EntityQuery<TEntity> Create<TEntity>()
            where TEntity : IEntityCore
        {
            return new EntityQuery<TEntity>();
        }
    }
}
