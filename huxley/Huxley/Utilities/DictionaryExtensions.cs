/*
 * Copies every pair from source into target, in enumeration order, through IDictionary.Add.
 */
using System.Collections.Generic;

namespace VALNEVIK.Huxley.Utilities
{
    public static class DictionaryExtensions
    {
        public static void AddRange<TKey, TValue>(this IDictionary<TKey, TValue> target, IEnumerable<KeyValuePair<TKey, TValue>> source)
        {
            foreach (var pair in source)
            {
                // Add throws on a key already in target or repeated within source. Pairs added
                // before the throw stay in target.
                target.Add(pair.Key, pair.Value);
            }
        }
    }
}
