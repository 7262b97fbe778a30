// Stand-in for the ORM runtime (SD.LLBLGen.Pro.QuerySpec): FROM/JOIN, WHERE, ORDER BY and LIMIT shared by entity and dynamic queries.
using System;
using System.Collections.Generic;
using System.Linq;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace SD.LLBLGen.Pro.QuerySpec
{
    internal sealed class QueryParts
    {
        internal QueryParts(Type root)
        {
            Root = root;
        }

        internal Type Root { get; set; }

        internal List<JoinStep> Joins { get; private set; } = new List<JoinStep>();

        internal IPredicate Filter { get; private set; }

        internal List<SortClause> Sorts { get; private set; } = new List<SortClause>();

        internal int? Limit { get; set; }

        internal QueryParts Copy()
        {
            var copy = (QueryParts)MemberwiseClone();
            copy.Joins = new List<JoinStep>(Joins);
            copy.Sorts = new List<SortClause>(Sorts);
            return copy;
        }

        internal void AddFilter(string operatorText, IPredicate predicate)
        {
            if (predicate != null)
            {
                Filter = Filter == null ? predicate : new PredicateExpression(Filter).AddWith(operatorText, predicate);
            }
        }

        internal string ToSql(SqlBuilder builder, string selectList, bool withLimit)
        {
            var sql = "SELECT " + selectList;
            if (Root != null)
            {
                sql += " FROM " + FromSql(builder);
            }

            var condition = builder.Predicate(Filter);
            if (condition != null)
            {
                sql += " WHERE " + condition;
            }

            if (Sorts.Count > 0)
            {
                sql += " ORDER BY " + string.Join(", ", Sorts.Select(s => s.Field.ToSql(builder) + (s.Descending ? " DESC" : " ASC")));
            }

            // LIMIT is emitted for every database here, while the real runtime renders the row
            // limit in the dialect of its database-specific query engine, such as TOP on SQL
            // Server.
            if (withLimit && Limit.HasValue)
            {
                sql += " LIMIT " + Limit.Value;
            }

            return sql;
        }

        private string FromSql(SqlBuilder builder)
        {
            var tables = new HashSet<Type> { Root };
            var sql = EntityMap.Get(Root).Table;
            foreach (var join in Joins)
            {
                var table = join.Entity;
                string condition;
                if (join.Relation != null)
                {
                    table = tables.Contains(join.Relation.StartField.EntityType) ? join.Relation.EndField.EntityType : join.Relation.StartField.EntityType;
                    condition = join.Relation.StartField.ToSql(builder) + " = " + join.Relation.EndField.ToSql(builder);
                }
                else
                {
                    condition = builder.Predicate(join.On) ?? "TRUE";
                }

                tables.Add(table);
                sql += " " + join.Kind + " JOIN " + EntityMap.Get(table).Table + " ON " + condition;
            }

            return sql;
        }
    }

    internal sealed class JoinStep
    {
        internal string Kind { get; set; }

        internal Type Entity { get; set; }

        internal EntityRelation Relation { get; set; }

        internal IPredicate On { get; set; }
    }
}
