/*
 * Keys a row by job, account, year and month; declares no amount fields.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class JobRegisterEntity : CommonEntityBase
    {
        public int JobId { get; set; }
        public int AccountId { get; set; }
        public int Year { get; set; }
        public int Month { get; set; }
    }
}
