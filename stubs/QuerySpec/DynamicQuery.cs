// Stand-in for the ORM runtime (SD.LLBLGen.Pro.QuerySpec): a query selecting fields or a predicate, optionally projected row by row.
using System;
using System.Collections.Generic;
using System.Linq;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace SD.LLBLGen.Pro.QuerySpec
{
    public class DynamicQuery
    {
        internal DynamicQuery(QueryParts parts)
        {
            Parts = parts;
        }

        internal QueryParts Parts { get; }

        internal List<EntityField2> Fields { get; private set; } = new List<EntityField2>();

        internal IPredicate SelectedPredicate { get; private set; }

        public DynamicQuery From(JoinOperand joins)
        {
            Parts.Root = joins.Root;
            Parts.Joins.AddRange(joins.Steps);
            return this;
        }

        public DynamicQuery Where(IPredicate predicate)
        {
            Parts.AddFilter("AND", predicate);
            return this;
        }

        public DynamicQuery AndWhere(IPredicate predicate)
        {
            Parts.AddFilter("AND", predicate);
            return this;
        }

        public DynamicQuery Select(IPredicate predicate)
        {
            SelectedPredicate = predicate;
            return this;
        }

        public DynamicQuery Select(params EntityField2[] fields)
        {
            Fields = fields.ToList();
            return this;
        }

        public DynamicQuery Limit(int count)
        {
            Parts.Limit = count;
            return this;
        }

        public Predicate Any()
        {
            return Any(null);
        }

        public Predicate Any(IPredicate predicate)
        {
            var parts = Parts.Copy();
            parts.AddFilter("AND", predicate);
            var fields = Fields;
            return new SqlPredicate(builder => "EXISTS (" + parts.ToSql(builder, SelectList(builder, fields), true) + ")");
        }

        public DynamicQuery<T> WithProjector<T>(Func<ProjectionRow, T> projector)
        {
            return new DynamicQuery<T>(Parts, Fields, projector);
        }

        internal string ToSql(SqlBuilder builder)
        {
            var selectList = SelectedPredicate == null ? SelectList(builder, Fields) : builder.Predicate(SelectedPredicate);
            return Parts.ToSql(builder, selectList, true);
        }

        private static string SelectList(SqlBuilder builder, List<EntityField2> fields)
        {
            return fields.Count == 0 ? "*" : string.Join(", ", fields.Select(f => f.ToSql(builder)));
        }
    }

    public class DynamicQuery<T> : DynamicQuery
    {
        internal DynamicQuery(QueryParts parts, List<EntityField2> fields, Func<ProjectionRow, T> projector)
            : base(parts)
        {
            Select(fields.ToArray());
            Projector = projector;
        }

        internal Func<ProjectionRow, T> Projector { get; }
    }

    public class ProjectionRow
    {
        private readonly Dictionary<string, object> values;

        internal ProjectionRow(Dictionary<string, object> values)
        {
            this.values = values;
        }

        public object this[string alias]
        {
            get
            {
                return values[alias];
            }
        }
    }
}
