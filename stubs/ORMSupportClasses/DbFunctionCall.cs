// Stand-in for the ORM runtime (SD.LLBLGen.Pro.ORMSupportClasses): a SQL template whose {n} are string constants (parameters) or fields (columns).
namespace SD.LLBLGen.Pro.ORMSupportClasses
{
    public class DbFunctionCall
    {
        private readonly string template;
        private readonly object[] arguments;

        public DbFunctionCall(string template, params object[] arguments)
        {
            this.template = template;
            this.arguments = arguments;
        }

        internal string ToSql(SqlBuilder builder)
        {
            var sql = template;
            for (var i = 0; i < arguments.Length; i++)
            {
                var field = arguments[i] as EntityField2;
                var argument = field is null ? builder.Parameter(arguments[i]) : field.ToSql(builder);
                sql = sql.Replace("{" + i + "}", argument);
            }

            return sql;
        }
    }
}
