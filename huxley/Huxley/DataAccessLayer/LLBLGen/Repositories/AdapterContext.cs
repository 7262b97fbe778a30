/*
 * Holds a DbConnection for its lifetime and disposes that connection when the context is disposed,
 * so the context owns whatever connection it is given.
 */
using System.Data.Common;

namespace VALNEVIK.Huxley.DataAccessLayer.LLBLGen.Repositories
{
    internal sealed class AdapterContext : IAdapterContext
    {
        public AdapterContext(DbConnection dbConnection)
        {
            DbConnection = dbConnection;
        }

        public DbConnection DbConnection { get; }

        public void Dispose()
        {
            DbConnection.Dispose();
        }
    }
}
