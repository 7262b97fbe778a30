/*
 * Company setting entity with no columns beyond the inherited key.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class CompanySettingEntity : CommonEntityBase
    {
    }
}
