// Stand-in for the ORM runtime (SD.LLBLGen.Pro.ORMSupportClasses): prefetch path elements and their loading after the root fetch.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
    public interface IPrefetchPathElement2
    {
        IEntityRelation Relation { get; }

        IPrefetchPathElement2 WithSubPath(IPrefetchPathElement2 subPath);

        IPrefetchPathElement2 WithFilter(IPredicate filter);

        IPrefetchPathElement2 WithInclusions(params EntityField2[] fields);
    }

    public class PrefetchPathElement2 : IPrefetchPathElement2
    {
        private readonly string propertyName;
        private readonly List<IPrefetchPathElement2> subPaths = new List<IPrefetchPathElement2>();
        private readonly PredicateExpression filter = new PredicateExpression();

        public PrefetchPathElement2(IEntityRelation relation, string propertyName)
        {
            Relation = relation;
            this.propertyName = propertyName;
        }

        public IEntityRelation Relation { get; }

        public IPrefetchPathElement2 WithSubPath(IPrefetchPathElement2 subPath)
        {
            subPaths.Add(subPath);
            return this;
        }

        public IPrefetchPathElement2 WithFilter(IPredicate filter)
        {
            this.filter.AddWithAnd(filter);
            return this;
        }

        /// <summary>
        /// The fields are ignored here, so every column of the related entity is fetched; LLBLGen's
        /// WithInclusions fetches only the included fields.
        /// </summary>
        public IPrefetchPathElement2 WithInclusions(params EntityField2[] fields)
        {
            return this;
        }

        internal static void Load(DataAccessAdapterBase adapter, List<object> parents, IEnumerable<IPrefetchPathElement2> paths)
        {
            foreach (PrefetchPathElement2 path in paths)
            {
                path.Load(adapter, parents);
            }
        }

        private void Load(DataAccessAdapterBase adapter, List<object> parents)
        {
            var relation = (EntityRelation)Relation;
            var parentMap = EntityMap.Get(relation.StartField.EntityType);
            var childMap = EntityMap.Get(relation.EndField.EntityType);
            var startColumn = parentMap.Column(relation.StartField.Name);
            var endColumn = childMap.Column(relation.EndField.Name);
            var navigation = parentMap.Type.GetProperty(propertyName);

            var parentsByKey = new Dictionary<object, List<object>>();
            foreach (var parent in parents)
            {
                var value = startColumn.GetValue(parent);
                if (value != null)
                {
                    var key = EntityMap.KeyValue(value);
                    if (!parentsByKey.TryGetValue(key, out var list))
                    {
                        list = new List<object>();
                        parentsByKey.Add(key, list);
                    }

                    list.Add(parent);
                }
            }

            var children = new List<object>();
            // Here the parent keys always go into IN lists of up to 1000 values. LLBLGen uses an
            // IN list only up to the adapter's ParameterisedPrefetchPathThreshold and filters with
            // a subquery on the parent query above it.
            foreach (var chunk in parentsByKey.Keys.Chunk(1000))
            {
                var builder = new SqlBuilder();
                var condition = builder.Predicate(new PredicateExpression(relation.EndField.In(chunk)).AddWithAnd(filter));
                var sql = "SELECT " + childMap.SelectList() + " FROM " + childMap.Table + " WHERE " + condition;
                children.AddRange(childMap.Read(adapter.Execute(sql, builder.Parameters)));
            }

            foreach (var child in children)
            {
                if (parentsByKey.TryGetValue(EntityMap.KeyValue(endColumn.GetValue(child)), out var matches))
                {
                    foreach (var parent in matches)
                    {
                        if (navigation.GetValue(parent) is IList collection)
                        {
                            collection.Add(child);
                        }
                        else
                        {
                            navigation.SetValue(parent, child);
                        }
                    }
                }
            }

            Load(adapter, children, subPaths);
        }
    }
}
