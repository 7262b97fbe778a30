/*
 * Carries no properties beyond those of CommonEntityBase.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class PaymentSummaryCompanyDetailEntity : CommonEntityBase
    {
    }
}
