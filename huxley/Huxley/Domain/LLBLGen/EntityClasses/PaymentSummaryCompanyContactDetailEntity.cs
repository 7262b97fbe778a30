/*
 * Declares an entity type with no members of its own.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class PaymentSummaryCompanyContactDetailEntity : CommonEntityBase
    {
    }
}
