/*
 * Marks employment classification projections, which carry only the inherited Id.
 */
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IEmploymentClassificationProjection : IProjection
    {
    }
}
