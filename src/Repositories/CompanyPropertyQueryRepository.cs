/*
 * Loads company properties by name and maps each into a projection whose single Value holds the
 * typed column that matches the property's Type. A null name array throws, and an empty one
 * returns an empty dictionary without touching the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.ARLive.QueryRepository.API.Repositories;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class CompanyPropertyQueryRepository : QueryRepositoryBase<CompanyPropertyEntity, ICompanyPropertyProjection>, ICompanyPropertyQueryRepository
    {
        public IDictionary<int,ICompanyPropertyProjection> GetCompanyPropertyByName(IExecutionContext executionContext, string[] names)
        {
            if (names == null)
            {
                throw new ArgumentNullException("names");
            }
            // An empty array short-circuits here, so no query with an empty IN list is ever built.
            if (names.Length == 0)
            { 
                return new Dictionary<int,ICompanyPropertyProjection>();
            }
            var queryFactory = new QueryFactory();
            var query = queryFactory.CompanyProperty.Where(CompanyPropertyFields.Name.In(names));
            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }
        /// <summary>
        /// Copies the entity, then picks which value column becomes Value by casting Type to
        /// PropertyType. For example, a Boolean property gets ValueBool, while a Decimal property
        /// takes ValueFloat. Any Type outside these six cases leaves Value as this method received
        /// it from the copy.
        /// </summary>
        public static ICompanyPropertyProjection Map(CompanyPropertyEntity source)
        {
            var companyPropertyProjection = CloneFactory.Copy(source);
            switch ((PropertyType)source.Type)
            {
                case PropertyType.Integer:
                    companyPropertyProjection.Value = source.ValueInt;
                    break;
                case PropertyType.Long:
                    companyPropertyProjection.Value = source.ValueLong;
                    break;
                case PropertyType.String:
                    companyPropertyProjection.Value = source.ValueString;
                    break;
                case PropertyType.Boolean:
                    companyPropertyProjection.Value = source.ValueBool;
                    break;
                case PropertyType.Decimal:
                    companyPropertyProjection.Value = source.ValueFloat;
                    break;
                case PropertyType.DateTime:
                    companyPropertyProjection.Value = source.ValueDateTime;
                    break;
            }
            return companyPropertyProjection;
        }
    }
}
