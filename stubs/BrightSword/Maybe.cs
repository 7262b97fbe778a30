// Stand-in for BrightSword.SwissKnife: the Maybe extension (null-safe member access with a default).
using System;

namespace BrightSword.SwissKnife
{
    public static class MaybeExtensions
    {
        public static TResult Maybe<T, TResult>(this T obj, Func<T, TResult> f, TResult defaultValue = default(TResult))
            where T : class
        {
            return obj == null ? defaultValue : f(obj);
        }
    }
}
