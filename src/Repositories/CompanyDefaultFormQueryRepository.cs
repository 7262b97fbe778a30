/*
 * Reads company default form records in three ways: all of them as projections, one entity chosen
 * by form type, or a check for whether another record already holds a given form type. Each method
 * builds its own query from a fresh QueryFactory and runs it against the given execution context.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class CompanyDefaultFormQueryRepository : QueryRepositoryBase<CompanyDefaultFormEntity, ICompanyDefaultFormProjection>
    {
        public IDictionary<int, ICompanyDefaultFormProjection> GetAll(IExecutionContext executionContext)
        {
            var query = new QueryFactory().CompanyDefaultForm;

            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        public ICompanyDefaultForm GetByFormType(IExecutionContext executionContext, CompanyDefaultFormType formType)
        {
            var query = new QueryFactory().CompanyDefaultForm
                .Where(CompanyDefaultFormFields.FormType == (int)formType);

            // Returns null when no form has this type; if several do, the first row returned is
            // used.
            return FetchQueryEntity<CompanyDefaultFormEntity>(executionContext, query).FirstOrDefault();
        }

        /// <summary>
        /// With recordId 12 and formType 3, a table holding only row 12 with type 3 gives false,
        /// while a row 15 with type 3 gives true; the record being checked never counts against
        /// itself.
        /// </summary>
        public bool AnyCompanyDefaultFormFormTypeExists(IExecutionContext executionContext, int recordId, int formType)
        {
            var queryFactory = new QueryFactory();
            // The & operator joins the two field predicates into a single AND condition.
            var predicate = CompanyDefaultFormFields.RecordId != recordId & CompanyDefaultFormFields.FormType == formType;

            return queryFactory.CompanyDefaultForm
                .Select(CompanyDefaultFormFields.RecordId)
                .Any(predicate)
                .Exists(executionContext);
        }

        public static ICompanyDefaultFormProjection Map(CompanyDefaultFormEntity source)
        {
            // The projection comes entirely from the generic copy, with no fields set by hand.
            return CloneFactory.Copy<CompanyDefaultFormEntity, ICompanyDefaultFormProjection, ICompanyDefaultFormProjection>(source);
        }
    }
}
