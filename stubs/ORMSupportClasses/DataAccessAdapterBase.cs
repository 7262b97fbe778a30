// Stand-in for the ORM runtime (SD.LLBLGen.Pro.ORMSupportClasses): the adapter that runs SQL on its DbConnection and reads every row at once.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
    public abstract class DataAccessAdapterBase : IDisposable
    {
        private readonly DbConnection connection;
        private readonly bool openedConnection;

        /// <summary>
        /// The stub takes an existing DbConnection and opens it only if it is closed, and Dispose
        /// closes it only in that case. LLBLGen's adapter instead builds and owns its connection
        /// from a connection string.
        /// </summary>
        protected DataAccessAdapterBase(DbConnection connection)
        {
            this.connection = connection;
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
                openedConnection = true;
            }
        }

        public void Dispose()
        {
            if (openedConnection)
            {
                connection.Close();
            }
        }

        internal List<object[]> Execute(string sql, List<object> parameters)
        {
            var rows = new List<object[]>();
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                for (var i = 0; i < parameters.Count; i++)
                {
                    var parameter = command.CreateParameter();
                    parameter.ParameterName = "p" + i;
                    parameter.Value = parameters[i];
                    command.Parameters.Add(parameter);
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        for (var i = 0; i < row.Length; i++)
                        {
                            row[i] = row[i] is DBNull ? null : row[i];
                        }

                        rows.Add(row);
                    }
                }
            }

            return rows;
        }
    }
}
