/*
 * Declares no members beyond those of CommonEntityBase.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class ReferralSourceEntity : CommonEntityBase
    {
    }
}
