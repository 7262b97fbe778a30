/*
 * Declares no members beyond those inherited from CommonEntityBase.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class TaxTableDataEntity : CommonEntityBase
    {
    }
}
