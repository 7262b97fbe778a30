// Stand-in for the ORM runtime (SD.LLBLGen.Pro.ORMSupportClasses): a mapped column, a function field or an expression, with its predicates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
    public class EntityField2
    {
        private EntityField2 left;
        private EntityField2 right;
        private string operatorText;
        private string aggregate;

        public EntityField2(string name, Type entityType)
        {
            Name = name;
            EntityType = entityType;
        }

        public EntityField2(string name, DbFunctionCall call)
        {
            Name = name;
            Call = call;
        }

        internal string Name { get; }

        internal Type EntityType { get; }

        internal DbFunctionCall Call { get; }

        internal string Alias { get; private set; }

        internal Type ValueType
        {
            get
            {
                if (!(left is null))
                {
                    return left.ValueType;
                }

                return EntityType == null ? null : EntityMap.Get(EntityType).ColumnValueType(Name);
            }
        }

        public static Predicate operator ==(EntityField2 field, object value)
        {
            return field.Compare("=", value);
        }

        public static Predicate operator !=(EntityField2 field, object value)
        {
            return field.Compare("<>", value);
        }

        public static Predicate operator ==(EntityField2 field, EntityField2 other)
        {
            return field.Compare("=", other);
        }

        public static Predicate operator !=(EntityField2 field, EntityField2 other)
        {
            return field.Compare("<>", other);
        }

        public static Predicate operator <(EntityField2 field, object value)
        {
            return field.Compare("<", value);
        }

        public static Predicate operator >(EntityField2 field, object value)
        {
            return field.Compare(">", value);
        }

        public static Predicate operator <=(EntityField2 field, object value)
        {
            return field.Compare("<=", value);
        }

        public static Predicate operator >=(EntityField2 field, object value)
        {
            return field.Compare(">=", value);
        }

        public static EntityField2 operator +(EntityField2 left, EntityField2 right)
        {
            return Combine(left, "+", right);
        }

        public static EntityField2 operator -(EntityField2 left, EntityField2 right)
        {
            return Combine(left, "-", right);
        }

        public Predicate Equal(object value)
        {
            return Compare("=", value);
        }

        public Predicate NotEqual(object value)
        {
            return Compare("<>", value);
        }

        public Predicate GreaterEqual(object value)
        {
            return Compare(">=", value);
        }

        public Predicate GreaterThan(object value)
        {
            return Compare(">", value);
        }

        public Predicate LesserThan(object value)
        {
            return Compare("<", value);
        }

        public Predicate IsNull()
        {
            return new SqlPredicate(builder => ToSql(builder) + " IS NULL");
        }

        public Predicate IsNotNull()
        {
            return new SqlPredicate(builder => ToSql(builder) + " IS NOT NULL");
        }

        public Predicate In(params object[] values)
        {
            var flattened = new List<object>();
            foreach (var value in values)
            {
                if (value is IEnumerable items && !(value is string) && !(value is byte[]))
                {
                    flattened.AddRange(items.Cast<object>());
                }
                else
                {
                    flattened.Add(value);
                }
            }

            return new SqlPredicate(builder => flattened.Count == 0
                ? "FALSE"
                : ToSql(builder) + " IN (" + string.Join(", ", flattened.Select(builder.Parameter)) + ")");
        }

        public EntityField2 As(string alias)
        {
            var copy = (EntityField2)MemberwiseClone();
            copy.Alias = alias;
            return copy;
        }

        public EntityField2 Max()
        {
            return Aggregate("MAX");
        }

        public EntityField2 Sum()
        {
            return Aggregate("SUM");
        }

        internal string ToSql(SqlBuilder builder)
        {
            string sql;
            if (!(left is null))
            {
                sql = "(" + left.ToSql(builder) + " " + operatorText + " " + right.ToSql(builder) + ")";
            }
            else if (Call != null)
            {
                sql = Call.ToSql(builder);
            }
            else
            {
                // The column text is built from EntityMap's lowercased, double-quoted class and
                // property names, not from LLBLGen's generated persistence mapping.
                sql = EntityMap.Get(EntityType).Table + "." + EntityMap.Quote(Name);
            }

            return aggregate == null ? sql : aggregate + "(" + sql + ")";
        }

        private static EntityField2 Combine(EntityField2 left, string operatorText, EntityField2 right)
        {
            var result = new EntityField2(left.Name, (Type)null);
            result.left = left;
            result.right = right;
            result.operatorText = operatorText;
            return result;
        }

        private EntityField2 Aggregate(string function)
        {
            var copy = (EntityField2)MemberwiseClone();
            copy.aggregate = function;
            return copy;
        }

        private Predicate Compare(string comparison, object value)
        {
            var field = value as EntityField2;
            if (!(field is null))
            {
                return new SqlPredicate(builder => ToSql(builder) + " " + comparison + " " + field.ToSql(builder));
            }

            if (value == null)
            {
                return comparison == "=" ? IsNull() : IsNotNull();
            }

            if (comparison == "=" && value is IEnumerable && !(value is string) && !(value is byte[]))
            {
                return In(value);
            }

            return new SqlPredicate(builder => ToSql(builder) + " " + comparison + " " + builder.Parameter(value));
        }
    }
}
