// Stand-in for the ORM runtime (SD.LLBLGen.Pro.ORMSupportClasses): predicates and predicate expressions rendered as SQL conditions.
using System;
using System.Collections.Generic;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
    public interface IPredicate
    {
    }

    public interface IPredicateExpression : IPredicate
    {
    }

    public abstract class Predicate : IPredicate
    {
        internal Predicate()
        {
        }

        public static PredicateExpression operator &(Predicate left, Predicate right)
        {
            return new PredicateExpression(left).AddWithAnd(right);
        }

        public static PredicateExpression operator |(Predicate left, Predicate right)
        {
            return new PredicateExpression(left).AddWith("OR", right);
        }

        public PredicateExpression And(IPredicate predicate)
        {
            return new PredicateExpression(this).AddWithAnd(predicate);
        }

        public PredicateExpression Or(IPredicate predicate)
        {
            return new PredicateExpression(this).AddWith("OR", predicate);
        }

        internal abstract string ToSql(SqlBuilder builder);
    }

    public class PredicateExpression : Predicate, IPredicateExpression
    {
        private readonly List<KeyValuePair<string, IPredicate>> parts = new List<KeyValuePair<string, IPredicate>>();

        public PredicateExpression()
        {
        }

        public PredicateExpression(IPredicate predicate)
        {
            AddWithAnd(predicate);
        }

        public PredicateExpression AddWithAnd(IPredicate predicate)
        {
            return AddWith("AND", predicate);
        }

        internal PredicateExpression AddWith(string operatorText, IPredicate predicate)
        {
            parts.Add(new KeyValuePair<string, IPredicate>(operatorText, predicate));
            return this;
        }

        internal override string ToSql(SqlBuilder builder)
        {
            string sql = null;
            foreach (var part in parts)
            {
                var condition = builder.Predicate(part.Value);
                if (condition != null)
                {
                    sql = sql == null ? condition : "(" + sql + " " + part.Key + " " + condition + ")";
                }
            }

            return sql;
        }
    }

    internal sealed class SqlPredicate : Predicate
    {
        private readonly Func<SqlBuilder, string> render;

        internal SqlPredicate(Func<SqlBuilder, string> render)
        {
            this.render = render;
        }

        internal override string ToSql(SqlBuilder builder)
        {
            return render(builder);
        }
    }
}
