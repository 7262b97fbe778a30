/*
 * Answers through one method whether the current state is read-only.
 */
namespace VALNEVIK.ARLive.API
{
    public interface IReadOnlyStatus
    {
        bool IsReadOnly();
    }
}
