/*
 * Reports whether an account is used by any business event template of the given types, either
 * directly on the template or on one of its line templates. It joins templates to their line
 * templates, filters by type and by account on either side, and runs an existence query that
 * selects only the template record id.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;
using SD.LLBLGen.Pro.QuerySpec.Adapter;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class BusinessEventTemplateQueryRepository : QueryRepositoryBase<BusinessEventTemplateEntity, IBusinessEventTemplate>
    {
        public bool AreThereAnyLinkedBusinessTemplateTypeForAccount(IExecutionContext executionContext, int accountId, List<BusinessEventTemplateType> types)
        {
            var qf = new QueryFactory();

            // Because this is an inner join, a template with no line templates is never matched,
            // even when its own AccountId equals accountId.
            return qf.Create()
                .From(qf.BusinessEventTemplate
                    .InnerJoin(qf.BusinessEventLineTemplate)
                    .On(BusinessEventLineTemplateFields.BusinessEventTemplateId == BusinessEventTemplateFields.RecordId)
                ).Where(BusinessEventTemplateFields.Type.In(types))
                .AndWhere((BusinessEventTemplateFields.AccountId == accountId)
                        .Or(BusinessEventLineTemplateFields.AccountId == accountId))
                .Select(BusinessEventTemplateFields.RecordId)
                .Any().Exists(executionContext);
        }
    }
}
