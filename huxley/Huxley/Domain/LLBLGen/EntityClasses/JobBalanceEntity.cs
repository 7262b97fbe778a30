/*
 * Pairs a job with an account by their ids and declares nothing more.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class JobBalanceEntity : CommonEntityBase
    {
        public int JobId { get; set; }
        public int AccountId { get; set; }
    }
}
