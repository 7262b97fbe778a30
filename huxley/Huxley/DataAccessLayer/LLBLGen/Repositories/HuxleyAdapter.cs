/*
 * LLBLGen adapter that hands its DbConnection to DataAccessAdapterBase and adds no behaviour of
 * its own.
 */
using System.Data.Common;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.Huxley.DataAccessLayer.LLBLGen.Repositories
{
    public class HuxleyAdapter : DataAccessAdapterBase
    {
        public HuxleyAdapter(DbConnection connection)
            : base(connection)
        {
        }
    }
}
