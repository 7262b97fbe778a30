// Stand-in for the ORM runtime (SD.LLBLGen.Pro.QuerySpec): join operands (QueryTarget.InnerJoin/LeftJoin(...).On(...), joins by relation).
using System;
using System.Collections.Generic;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace SD.LLBLGen.Pro.QuerySpec
{
    public static class QueryTarget
    {
        public static JoinOperand InnerJoin<TEntity>(EntityQuery<TEntity> query)
            where TEntity : IEntityCore
        {
            return new JoinOperand(null).InnerJoin(query);
        }

        public static JoinOperand LeftJoin<TEntity>(EntityQuery<TEntity> query)
            where TEntity : IEntityCore
        {
            return new JoinOperand(null).LeftJoin(query);
        }

        public static JoinOperand InnerJoin(IEntityRelation relation)
        {
            return new JoinOperand(null).Add("INNER", null, relation);
        }
    }

    public class JoinOperand
    {
        internal JoinOperand(Type root)
        {
            Root = root;
        }

        internal Type Root { get; }

        internal List<JoinStep> Steps { get; } = new List<JoinStep>();

        public JoinOperand On(IPredicate predicate)
        {
            Steps[Steps.Count - 1].On = predicate;
            return this;
        }

        public JoinOperand InnerJoin<TEntity>(EntityQuery<TEntity> query)
            where TEntity : IEntityCore
        {
            // Here and in LeftJoin the query argument is ignored and only the entity type is kept,
            // so an alias set on it has no effect, unlike the real runtime.
            return Add("INNER", typeof(TEntity), null);
        }

        public JoinOperand LeftJoin<TEntity>(EntityQuery<TEntity> query)
            where TEntity : IEntityCore
        {
            return Add("LEFT", typeof(TEntity), null);
        }

        internal JoinOperand Add(string kind, Type entity, IEntityRelation relation)
        {
            Steps.Add(new JoinStep { Kind = kind, Entity = entity, Relation = (EntityRelation)relation });
            return this;
        }
    }
}
