/*
 * Extends the job validation view and adds no members of its own.
 */
namespace VALNEVIK.Huxley.API.Projections
{
    public interface IJobProjection : IJobValidationProjection
    {
    }
}
