/*
 * One object serves as the execution context, connection, licence, product profile, read-only
 * status and scoped dictionary the repositories take. The interface-typed properties return the
 * object itself, and ConnectionString reads the shared TestDatabase. Tests can set the user,
 * region, product and read-only flag directly.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Security.Licensing;

namespace VALNEVIK.ARLive.QueryRepository.Tests.Support
{
    /// <summary>
    /// The caller's part: an execution context on the tests' database, its licence and a scoped dictionary.
    /// </summary>
    public sealed class TestContext : IExecutionContext, IConnection, ILicence, IProductProfile, IReadOnlyStatus, IScopedDictionary
    {
        /// <summary>
        /// Scoped and global values share this one dictionary, so a value set through
        /// SetGlobalValue is returned by GetScopedValue.
        /// </summary>
        private readonly Dictionary<object, object> values = new Dictionary<object, object>();

        public IConnection Connection => this;

        /// <summary>
        /// Read through TestDatabase.Instance, so the first use of this property builds the
        /// database.
        /// </summary>
        public string ConnectionString => TestDatabase.Instance.ConnectionString;

        public int CurrentUserId { get; set; }

        public DateTime? ClientTime { get; set; }

        public ILicence Licence => this;

        public IProductProfile ProductProfile => this;

        public IReadOnlyStatus ReadOnlyStatus => this;

        public ComplianceRegion ComplianceRegion { get; set; }

        public ProductCode ProductCode { get; set; }

        public bool ReadOnly { get; set; }

        public bool IsReadOnly()
        {
            return ReadOnly;
        }

        /// <summary>
        /// A stored value is cast to TValue, which throws if the stored type differs. A missing key
        /// throws KeyNotFoundException when expect is true, and otherwise gives the fallback.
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
