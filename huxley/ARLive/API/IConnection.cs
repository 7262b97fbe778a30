/*
 * Supplies the connection string that the caller's database work runs against.
 */
namespace VALNEVIK.ARLive.API
{
    public interface IConnection
    {
        string ConnectionString { get; }
    }
}
