/*
 * Keys a job balance by job id and account id.
 */
namespace VALNEVIK.Huxley.API.Projections
{
    public interface IJobBalanceKey
    {
        int JobId { get; set; }
        int AccountId { get; set; }
    }
}
