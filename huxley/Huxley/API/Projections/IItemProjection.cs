/*
 * Adds a settable active flag to an item projection.
 */
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IItemProjection : IProjection
    {
        bool IsActive { get; set; }
    }
}
