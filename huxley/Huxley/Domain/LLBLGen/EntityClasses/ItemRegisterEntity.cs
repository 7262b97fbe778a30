/*
 * Adds no members of its own to those inherited from CommonEntityBase.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class ItemRegisterEntity : CommonEntityBase
    {
    }
}
