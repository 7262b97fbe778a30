// Stand-in for the ORM runtime (SD.LLBLGen.Pro.ORMSupportClasses): entity base types and the to-many collection.
using System.Collections.Generic;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
    public interface IEntityCore
    {
    }

    public abstract class EntityBase2 : IEntityCore
    {
    }

    public class EntityCollection<TEntity> : List<TEntity>
        where TEntity : EntityBase2
    {
    }
}
