/*
 * Requires implementers to expose a read-only integer Id, the same shape as IEntity.
 */
namespace VALNEVIK.Huxley.API.Core
{
    public interface IProjection
    {
        int Id { get; }
    }
}
