// Stand-in for the ORM runtime (SD.LLBLGen.Pro.QuerySpec.Adapter): fetch methods of the adapter; every result is materialised before returning.
using System;
using System.Collections.Generic;
using System.Linq;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace SD.LLBLGen.Pro.QuerySpec.Adapter
{
    public static class FetchExtensions
    {
        public static List<TEntity> FetchQueryEntity<TEntity>(this DataAccessAdapterBase adapter, EntityQuery<TEntity> query)
            where TEntity : IEntityCore
        {
            var map = EntityMap.Get(typeof(TEntity));
            var builder = new SqlBuilder();
            var joined = query.Parts.Joins.Count > 0;
            var sql = query.Parts.ToSql(builder, map.SelectList(), !joined);
            var entities = map.Read(adapter.Execute(sql, builder.Parameters));
            if (joined && query.Parts.Limit.HasValue)
            {
                entities = entities.Take(query.Parts.Limit.Value).ToList();
            }

            PrefetchPathElement2.Load(adapter, entities, query.Paths);
            return entities.Cast<TEntity>().ToList();
        }

        public static List<T> FetchQuery<T>(this DataAccessAdapterBase adapter, DynamicQuery<T> query)
        {
            var builder = new SqlBuilder();
            var rows = adapter.Execute(query.ToSql(builder), builder.Parameters);
            var results = new List<T>();
            foreach (var row in rows)
            {
                var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                for (var i = 0; i < query.Fields.Count; i++)
                {
                    var field = query.Fields[i];
                    values.TryAdd(field.Alias ?? field.Name, EntityMap.Convert(row[i], field.ValueType));
                }

                results.Add(query.Projector(new ProjectionRow(values)));
            }

            return results;
        }

        public static TResult FetchScalar<TResult>(this DataAccessAdapterBase adapter, DynamicQuery query)
        {
            var builder = new SqlBuilder();
            var rows = adapter.Execute(query.ToSql(builder), builder.Parameters);
            if (rows.Count == 0 || rows[0][0] == null)
            {
                return default(TResult);
            }

            var value = query.Fields.Count == 0 ? rows[0][0] : EntityMap.Convert(rows[0][0], query.Fields[0].ValueType);
            return (TResult)EntityMap.Convert(value, typeof(TResult));
        }

        public static TResult FetchFirst<TResult>(this DataAccessAdapterBase adapter, DynamicQuery<TResult> query)
        {
            return adapter.FetchQuery(query).FirstOrDefault();
        }
    }
}
