// Stand-in for the ORM runtime (SD.LLBLGen.Pro.QuerySpec): a query for entities of one type, with joins, filters, order, limit and prefetch paths.
using System.Collections.Generic;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace SD.LLBLGen.Pro.QuerySpec
{
    public class EntityQuery<TEntity>
        where TEntity : IEntityCore
    {
        internal EntityQuery()
        {
        }

        internal QueryParts Parts { get; } = new QueryParts(typeof(TEntity));

        internal List<IPrefetchPathElement2> Paths { get; } = new List<IPrefetchPathElement2>();

        public EntityQuery<TEntity> Where(IPredicate predicate)
        {
            Parts.AddFilter("AND", predicate);
            return this;
        }

        public EntityQuery<TEntity> AndWhere(IPredicate predicate)
        {
            Parts.AddFilter("AND", predicate);
            return this;
        }

        public EntityQuery<TEntity> OrWhere(IPredicate predicate)
        {
            Parts.AddFilter("OR", predicate);
            return this;
        }

        public EntityQuery<TEntity> WithPath(IPrefetchPathElement2 path)
        {
            Paths.Add(path);
            return this;
        }

        public EntityQuery<TEntity> Limit(int count)
        {
            Parts.Limit = count;
            return this;
        }

        public EntityQuery<TEntity> OrderBy(params SortClause[] sorts)
        {
            Parts.Sorts.AddRange(sorts);
            return this;
        }

        public EntityQuery<TEntity> From(JoinOperand joins)
        {
            Parts.Joins.AddRange(joins.Steps);
            return this;
        }

        /// <summary>
        /// The fields are ignored here, so all columns are read; LLBLGen's Include fetches only the
        /// given fields.
        /// </summary>
        public EntityQuery<TEntity> Include(params EntityField2[] fields)
        {
            return this;
        }

        public DynamicQuery Select(params EntityField2[] fields)
        {
            return new DynamicQuery(Parts.Copy()).Select(fields);
        }

        public Predicate Any()
        {
            return Any(null);
        }

        public Predicate Any(IPredicate predicate)
        {
            return new DynamicQuery(Parts.Copy()).Any(predicate);
        }

        public JoinOperand InnerJoin<TOther>(EntityQuery<TOther> query)
            where TOther : IEntityCore
        {
            return new JoinOperand(typeof(TEntity)).InnerJoin(query);
        }

        public JoinOperand InnerJoin(IEntityRelation relation)
        {
            return new JoinOperand(typeof(TEntity)).Add("INNER", null, relation);
        }
    }
}
