/*
 * Names two identifier sequence kinds with explicit values 1 and 2.
 */
namespace VALNEVIK.Huxley.API.Enums
{
    public enum IdentifierSequenceType
    {
        AccountIdentifierSequence = 1,
        IdentifierSequence = 2
    }
}
