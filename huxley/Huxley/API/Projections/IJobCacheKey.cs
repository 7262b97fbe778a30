/*
 * Keys a job cache entry by job id alone.
 */
namespace VALNEVIK.Huxley.API.Projections
{
    public interface IJobCacheKey
    {
        int JobId { get; set; }
    }
}
