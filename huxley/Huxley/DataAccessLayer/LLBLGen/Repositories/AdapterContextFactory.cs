/*
 * Wraps a new Npgsql connection, built from the connection string and not yet opened, in an
 * AdapterContext; each call makes a fresh connection that the caller releases by disposing the
 * context.
 */
using Npgsql;
using VALNEVIK.ARLive.API;

namespace VALNEVIK.Huxley.DataAccessLayer.LLBLGen.Repositories
{
    public static class AdapterContextFactory
    {
        public static IAdapterContext CreateAdapterContext(IConnection connection)
        {
            return new AdapterContext(new NpgsqlConnection(connection.ConnectionString));
        }
    }
}
