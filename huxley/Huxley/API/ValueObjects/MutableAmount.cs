/*
 * Wraps a decimal in a class, so every holder of one instance sees changes to Value.
 */
namespace VALNEVIK.Huxley.API.ValueObjects
{
    public class MutableAmount
    {
        public decimal Value { get; set; }
    }
}
