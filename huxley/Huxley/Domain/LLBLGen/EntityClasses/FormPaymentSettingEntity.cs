/*
 * Carries no members of its own beyond those of CommonEntityBase.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class FormPaymentSettingEntity : CommonEntityBase
    {
    }
}
