/*
 * Holds exception codes; the only one so far is UnhandledOperation, with the value 1.
 */
namespace VALNEVIK.Huxley.API
{
    public enum ExceptionCodes
    {
        UnhandledOperation = 1
    }
}
