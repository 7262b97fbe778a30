/*
 * Declares typed-key reads that take an expect flag and a fallback, a presence test, and a set for
 * global values.
 */
namespace VALNEVIK.ARLive.API
{
    public interface IScopedDictionary
    {
        TValue GetScopedValue<TKey, TValue>(TKey key, bool expect = true, TValue fallback = default(TValue));
        bool IsDefined<TKey>(TKey key);
        void SetGlobalValue<TKey, TValue>(TKey key, TValue value);
    }
}
