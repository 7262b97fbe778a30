/*
 * Refers to one account by AccountId and declares nothing else.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class JobBudgetEntity : CommonEntityBase
    {
        public int AccountId { get; set; }
    }
}
