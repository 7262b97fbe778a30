/*
 * An empty interface that declares no members and can serve only as a type tag.
 */
namespace VALNEVIK.Huxley.API.ARLive.Projections
{
    public interface IScheduleProjection
    {
    }
}
