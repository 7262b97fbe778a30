// Stand-in for the ORM runtime (SD.LLBLGen.Pro.QuerySpec): IN, EXISTS and sort clause producers.
using System;
using System.Linq;
using System.Reflection;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace SD.LLBLGen.Pro.QuerySpec
{
    public static class InPredicateProducers
    {
        public static Predicate In(EntityField2 field, params object[] values)
        {
            return field.In(values);
        }

        public static Predicate In<TKey>(EntityField2[] fields, TKey[] keys)
        {
            if (keys.Length == 0)
            {
                return fields[0].In();
            }

            var result = new PredicateExpression();
            foreach (var key in keys)
            {
                var match = new PredicateExpression();
                foreach (var field in fields)
                {
                    match.AddWithAnd(field == KeyValue(key, typeof(TKey), field.Name));
                }

                result.AddWith("OR", match);
            }

            return result;
        }

        private static object KeyValue(object key, Type keyType, string name)
        {
            var property = new[] { keyType }.Concat(keyType.GetInterfaces()).Concat(new[] { key.GetType() })
                .Select(t => t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase))
                .First(p => p != null);
            return property.GetValue(key);
        }
    }

    public static class AllAnyPredicateProducers
    {
        public static Predicate Any(DynamicQuery query)
        {
            return query.Any();
        }
    }

    public static class SortClauseProducers
    {
        public static SortClause Ascending(this EntityField2 field)
        {
            return new SortClause(field, false);
        }

        public static SortClause Descending(this EntityField2 field)
        {
            return new SortClause(field, true);
        }
    }

    public class SortClause
    {
        internal SortClause(EntityField2 field, bool descending)
        {
            Field = field;
            Descending = descending;
        }

        internal EntityField2 Field { get; }

        internal bool Descending { get; }
    }
}
