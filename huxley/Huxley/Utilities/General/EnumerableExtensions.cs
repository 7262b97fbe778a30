/*
 * IsEmpty negates Any, so it stops at the first element. A null source makes Any throw.
 */
using System.Collections.Generic;
using System.Linq;

namespace VALNEVIK.Huxley.Utilities.General
{
    public static class EnumerableExtensions
    {
        public static bool IsEmpty<T>(this IEnumerable<T> source)
        {
            return !source.Any();
        }
    }
}
