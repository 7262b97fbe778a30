/*
 * Disposable holder of a DbConnection; AdapterContext disposes the connection along with itself.
 */
using System;
using System.Data.Common;

namespace VALNEVIK.Huxley.DataAccessLayer.LLBLGen.Repositories
{
    public interface IAdapterContext : IDisposable
    {
        DbConnection DbConnection { get; }
    }
}
