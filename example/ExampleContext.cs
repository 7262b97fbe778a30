/*
 * Acts as one in-memory object that serves as the execution context, its own connection and the
 * scoped dictionary, so a single instance can be passed wherever any of the three is needed. It
 * reports a fixed user id of 1, no client time and no licence. Scoped and global values share one
 * dictionary keyed by object.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.ARLive.API;

namespace Example
{
    /// <summary>
    /// The caller's part: the execution context on a connection string, and the scoped dictionary.
    /// </summary>
    public sealed class ExampleContext : IExecutionContext, IConnection, IScopedDictionary
    {
        private readonly Dictionary<object, object> values = new Dictionary<object, object>();

        public ExampleContext(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public IConnection Connection => this;

        public string ConnectionString { get; }

        public int CurrentUserId => 1;

        public DateTime? ClientTime => null;

        public ILicence Licence => null;

        /// <summary>
        /// The stored value is cast to TValue, so a value stored under another type throws
        /// InvalidCastException. A missing key throws KeyNotFoundException when expect is true and
        /// returns fallback otherwise.
        /// </summary>
        public TValue GetScopedValue<TKey, TValue>(TKey key, bool expect = true, TValue fallback = default(TValue))
        {
            if (values.TryGetValue(key, out var value))
            {
                return (TValue)value;
            }

            if (expect)
            {
                throw new KeyNotFoundException(key.ToString());
            }

            return fallback;
        }

        public bool IsDefined<TKey>(TKey key)
        {
            return values.ContainsKey(key);
        }

        public void SetGlobalValue<TKey, TValue>(TKey key, TValue value)
        {
            values[key] = value;
        }
    }
}
