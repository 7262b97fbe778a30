/*
 * Provides shared query plumbing for repositories that read entities of one type and turn them
 * into projections. ExecuteQuery fetches through FetchQueryEntity and maps each entity with the
 * caller's delegate. Select defers that mapping, so it runs only when the caller enumerates, which
 * the derived repositories here do at once with ToList or ToDictionary. Each fetch opens its own
 * adapter context from the execution context's connection and disposes of it before returning.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.DataAccessLayer.LLBLGen.Repositories;
using VALNEVIK.Huxley.DataAccessLayer.LLBLGen.Repositories.Utilities;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;
using SD.LLBLGen.Pro.QuerySpec.Adapter;

namespace VALNEVIK.ARLive.QueryRepository.Repositories.Core
{
    public abstract class QueryRepositoryBase<TEntity, TProjection>
            where TEntity : EntityBase2, new()
            where TProjection : class
    {
        protected virtual IEnumerable<TProjection> ExecuteQuery(IExecutionContext executionContext, EntityQuery<TEntity> query, Func<TEntity, TProjection> map)
        {
            return FetchQueryEntity(executionContext, query).Select(map);
        }

        /// <summary>
        /// Works like the projection overload, but the map may produce any result type, not only
        /// TProjection.
        /// </summary>
        protected virtual IEnumerable<TResult> ExecuteQuery<TResult>(IExecutionContext executionContext, EntityQuery<TEntity> query, Func<TEntity, TResult> map)
        {
            return FetchQueryEntity(executionContext, query).Select(map);
        }

        protected virtual IEnumerable<T> FetchQueryEntity<T>(IExecutionContext executionContext, EntityQuery<T> query) where T : EntityBase2, new()
        {
            // A null query yields an empty sequence without opening a connection.
            if (query == null)
            {
                return Enumerable.Empty<T>();
            }

            using (var context = AdapterContextFactory.CreateAdapterContext(executionContext.Connection))
            using (var adapter = new HuxleyAdapter(context.DbConnection))
            {
                return adapter.FetchQueryEntity(query);
            }
        }

        /// <summary>
        /// Same connection handling as FetchQueryEntity, but for dynamic queries, whose results are
        /// returned as a list.
        /// </summary>
        protected virtual List<T> FetchQuery<T>(IExecutionContext executionContext, DynamicQuery<T> query)
        {
            using (var context = AdapterContextFactory.CreateAdapterContext(executionContext.Connection))
            using (var adapter = new HuxleyAdapter(context.DbConnection))
            {
                return adapter.FetchQuery(query);
            }
        }

        /// <summary>
        /// Default map: copies entity members into a new TProjection through the Copy extension,
        /// passing no member exclusions.
        /// </summary>
        protected virtual TProjection CopyToProjection(TEntity source)
        {
            return source.Copy<TEntity, TProjection, TProjection>();
        }
    }
}
