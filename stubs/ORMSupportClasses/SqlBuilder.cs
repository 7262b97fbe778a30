// Stand-in for the ORM runtime (SD.LLBLGen.Pro.ORMSupportClasses): collects the parameters (@p0, @p1, ...) of one SQL statement.
using System;
using System.Collections.Generic;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
    internal sealed class SqlBuilder
    {
        internal List<object> Parameters { get; } = new List<object>();

        internal string Parameter(object value)
        {
            if (value is Enum)
            {
                value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
            }
            else if (value is DateTime date)
            {
                value = DateTime.SpecifyKind(date, DateTimeKind.Unspecified);
            }

            Parameters.Add(value);
            // Always @p plus an index here; the real runtime's database engine picks parameter
            // syntax.
            return "@p" + (Parameters.Count - 1);
        }

        internal string Predicate(IPredicate predicate)
        {
            return predicate == null ? null : ((Predicate)predicate).ToSql(this);
        }
    }
}
