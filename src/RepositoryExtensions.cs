/*
 * Shared helpers for the query repositories: keying projections by id, running scalar, first-row
 * and list queries, existence checks, and chunking arrays. Predicates are wrapped into a select
 * through a new QueryFactory, then each Fetch method opens its own adapter context from the
 * execution context's connection and disposes it before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Projections;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;
using SD.LLBLGen.Pro.QuerySpec.Adapter;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.DataAccessLayer.LLBLGen.Repositories;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.QueryRepository
{
    public static class RepositoryExtensions
    {
        /// <summary>
        /// Same as ToDictionary below but for IEntity types; both throw on duplicate Id values.
        /// </summary>
        public static IDictionary<int, TProjection> ToEntityDictionary<TProjection>(this IEnumerable<TProjection> items)
            where TProjection : IEntity
        {
            return items.ToDictionary(keySelector: c => c.Id, elementSelector: c => c);
        }

        public static IDictionary<int, TProjection> ToDictionary<TProjection>(this IEnumerable<TProjection> items)
            where TProjection : IProjection
        {
            return items.ToDictionary(keySelector: c => c.Id, elementSelector: c => c);
        }

        /// <summary>
        /// Lets a bare predicate, such as an Any(...) expression, be fetched by wrapping it in a
        /// select from a fresh QueryFactory.
        /// </summary>
        public static TResult FetchScalar<TResult>(this IPredicate selectQuery, IExecutionContext executionContext)
        {
            return new QueryFactory().FetchScalar<TResult>(executionContext, selectQuery);
        }
        
        public static TResult FetchScalar<TResult>(this QueryFactory factory, IExecutionContext executionContext, IPredicate selectQuery)
        {
            return factory
                .Create()
                .Select(selectQuery)
                .FetchScalar<TResult>(executionContext: executionContext);
        }

        /// <summary>
        /// Each call opens and disposes its own connection context, so consecutive calls do not
        /// share an adapter.
        /// </summary>
        public static TResult FetchScalar<TResult>(this DynamicQuery query, IExecutionContext executionContext)
        {
            using (var connection = AdapterContextFactory.CreateAdapterContext(executionContext.Connection))
            using (var adapter = new HuxleyAdapter(connection.DbConnection))
            {
                return adapter.FetchScalar<TResult>(query);
            }
        }
        
        public static TResult FetchFirst<TResult>(this DynamicQuery<TResult> query, IExecutionContext executionContext)
        {
            using (var connection = AdapterContextFactory.CreateAdapterContext(executionContext.Connection))
            using (var adapter = new HuxleyAdapter(connection.DbConnection))
            {
                return adapter.FetchFirst<TResult>(query);
            }
        }

        public static IEnumerable<TResult> FetchQuery<TResult>(this DynamicQuery<TResult> query, IExecutionContext executionContext)
        {
            using (var connection = AdapterContextFactory.CreateAdapterContext(executionContext.Connection))
            using (var adapter = new HuxleyAdapter(connection.DbConnection))
            {
                return adapter.FetchQuery(query);
            }
        }

        /// <summary>
        /// A null scalar result reads as false.
        /// </summary>
        public static bool Exists(this IPredicate existanceSelectQuery, IExecutionContext executionContext)
        {
            return existanceSelectQuery.FetchScalar<bool?>(executionContext).GetValueOrDefault();
        }

        /// <summary>
        /// Builds an Any() over rows of TTableName that match the predicate and evaluates it
        /// through the predicate Exists above.
        /// </summary>
        public static bool Exists<TTableName>(this QueryFactory factory, IPredicate predicate, IExecutionContext executionContext) where TTableName : IEntityCore
        {
            return factory.Create<TTableName>().Where(predicate).Any().Exists(executionContext: executionContext);
        }

        /// <summary>
        /// Chunks an array by integer-dividing each index by size, e.g. five elements with size 2
        /// give groups 0,0,1,1,2, so [a,b],[c,d],[e]; only the last chunk can be shorter.
        /// </summary>
        public static T[][] Split<T>(this T[] list, int size)
        {
            if (list == null)
                throw new ArgumentNullException(nameof(list));

            if (size < 1)
                throw new ArgumentOutOfRangeException(nameof(size), "Size must be greater than zero.");

            // When everything fits in one chunk, the original array itself is returned inside the
            // outer array, not a copy; an empty array yields one empty chunk.
            if (list.Length <= size)
                return new[] { list };

            return list
                .Select((x, i) => new { Index = i, Value = x })
                .GroupBy(x => x.Index / size)
                .Select(x => x.Select(v => v.Value).ToArray())
                .ToArray();
        }
    }
}
