/*
 * Keys a job register entry by job id, account id, year and month.
 */
namespace VALNEVIK.Huxley.API.Projections
{
    public interface IJobRegisterKey
    {
        int JobId { get; set; }
        int AccountId { get; set; }
        int Year { get; set; }
        int Month { get; set; }
    }
}
