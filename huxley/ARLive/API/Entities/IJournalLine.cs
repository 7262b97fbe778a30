/*
 * Links a journal line entity back to the transaction that holds it.
 */
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.ARLive.API.Entities
{
    public interface IJournalLine : IEntity
    {
        IJournalTransaction JournalParent { get; set; }
    }
}
