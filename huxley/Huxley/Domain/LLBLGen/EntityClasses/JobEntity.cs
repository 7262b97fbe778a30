/*
 * Used as the type of JournalLineEntity.Job; declares no members itself.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class JobEntity : CommonEntityBase
    {
    }
}
