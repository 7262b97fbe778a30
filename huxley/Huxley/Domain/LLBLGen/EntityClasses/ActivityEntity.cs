/*
 * Entity that records only the income account id of an activity.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class ActivityEntity : CommonEntityBase
    {
        public int IncomeAccountId { get; set; }
    }
}
