/*
 * Reads superannuation funds: one fund by record id, mapped so Id carries the RecordId, and an
 * existence check that spots another fund already using a description.
 */
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.Huxley.Services.API.PayrollAU.Entities;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class SuperannuationFundQueryRepository : QueryRepositoryBase<SuperannuationFundEntity, ISAPISuperannuationFund>
    {
        public ISAPISuperannuationFund GetById(IExecutionContext executionContext, int recordId)
        {
            // An In filter with the single id matches at most that record, and FirstOrDefault
            // returns null when it is missing.
            var query = new QueryFactory().SuperannuationFund
                .Where(SuperannuationFundFields.RecordId.In(recordId));
            return ExecuteQuery(executionContext, query, Map).FirstOrDefault();
        }

        /// <summary>
        /// Excludes the given recordId, so a fund being renamed is not counted against itself. Any
        /// other fund with exactly this description makes the result true.
        /// </summary>
        public bool AnySuperannuationFundescriptionExists(IExecutionContext executionContext, int recordId, string description)
        {
            var queryFactory = new QueryFactory();
            var predicate = SuperannuationFundFields.RecordId.NotEqual(recordId)
                .And(SuperannuationFundFields.Description.Equal(description));
            var query = queryFactory.SuperannuationFund.Select(SuperannuationFundFields.RecordId)
                .Any(predicate);
            return query.Exists(executionContext);
        }

        public static ISAPISuperannuationFund Map(SuperannuationFundEntity source)
        {
            var entity = CloneFactory.Copy(source);
            // Id is set explicitly from RecordId after the copy, so callers of GetById always see
            // the record id in Id.
            entity.Id = source.RecordId;
            return entity;
        }
    }
}
