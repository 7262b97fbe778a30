/*
 * Queries linked-document records and returns them as ILinkedDocument projections, or in one case
 * as raw entities. Every method builds a QueryFactory query over LinkedDocument and runs it
 * through the base ExecuteQuery with a mapper. It then shapes the result as a list, a single item
 * or a dictionary. Most calls map through the CopyToProjection override, which adds the record Id
 * to the base copy.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class LinkedDocumentQueryRepository : QueryRepositoryBase<LinkedDocumentEntity, ILinkedDocument>, ILinkedDocumentQueryRepository
    {
        public IList<ILinkedDocument> GetUnlinkedDocuments(IExecutionContext executionContext)
        {
            // An unlinked document has a BusinessEventLifecycleUid that is either null or Guid.Empty.
            var qf = new QueryFactory();
            // Null and Guid.Empty are both tested because either counts as unlinked; OrWhere joins
            // them so a row passing either test is returned.
            var q = qf.LinkedDocument
                .Where(LinkedDocumentFields.BusinessEventLifecycleUid.IsNull())
                .OrWhere(LinkedDocumentFields.BusinessEventLifecycleUid == default(Guid));

            return ExecuteQuery(executionContext, q, CopyToProjection)
                .ToList();
        }

        public IList<ILinkedDocument> GetLinkedDocumentsFromDate(IExecutionContext executionContext, DateTime fromDate)
        {
            var qf = new QueryFactory();

            // The complement of the unlinked test, joined by AndWhere: rows modified at or after
            // fromDate (inclusive) whose BusinessEventLifecycleUid is neither null nor Guid.Empty.
            var q = qf.LinkedDocument
                .Where(LinkedDocumentFields.LastModified >= fromDate)
                .AndWhere(LinkedDocumentFields.BusinessEventLifecycleUid.IsNotNull())
                .AndWhere(LinkedDocumentFields.BusinessEventLifecycleUid != default(Guid));

            return ExecuteQuery(executionContext, q, CopyToProjection)
                .ToList();
        }

        public ILinkedDocument GetLinkedDocumentByDocumentId(IExecutionContext executionContext, Guid documentId)
        {
            var qf = new QueryFactory();

            var q = qf.LinkedDocument
                .Where(LinkedDocumentFields.DocumentId.Equal(documentId));

            // FirstOrDefault yields null when no row has this DocumentId; the query sets no order,
            // so with several matches which one comes back is not fixed.
            return ExecuteQuery(executionContext, q, CopyToProjection)
                .FirstOrDefault();
        }

        public LinkedDocumentEntity GetLinkedDocumentEntityByDocumentId(IExecutionContext executionContext, Guid documentId)
        {
            var qf = new QueryFactory();

            var q = qf.LinkedDocument
                .Where(LinkedDocumentFields.DocumentId.Equal(documentId));

            // The identity mapper returns the LLBLGen entity itself rather than a projection,
            // unlike the sibling lookup above.
            return ExecuteQuery(executionContext, q, entity => entity).FirstOrDefault();
        }

        public ILinkedDocument GetLinkedDocumentByEventLifecycleUid(IExecutionContext executionContext, Guid eventLifecycleUid)
        {
            var qf = new QueryFactory();

            var q = qf.LinkedDocument
                .Where(LinkedDocumentFields.BusinessEventLifecycleUid.Equal(eventLifecycleUid));

            return ExecuteQuery(executionContext, q, CopyToProjection)
                .FirstOrDefault();
        }

        public IDictionary<int, ILinkedDocument> GetExistingDocuments(IExecutionContext executionContext, Guid[] documentIds)
        {
            // Null ids throw; an empty array returns an empty dictionary without running a query.
            if (documentIds == null)
            {
                throw new ArgumentNullException(nameof(documentIds));
            }

            if (documentIds.Length == 0)
            {
                return new Dictionary<int, ILinkedDocument>();
            }

            var qf = new QueryFactory();

            var q = qf.LinkedDocument
                .Where(LinkedDocumentFields.DocumentId.In(documentIds));

            return ExecuteQuery(executionContext, q, CopyToProjection)
                .ToEntityDictionary();
        }

        protected override ILinkedDocument CopyToProjection(LinkedDocumentEntity source)
        {
            var projection = base.CopyToProjection(source);
            ((dynamic)projection).Id = source.RecordId;
            return projection;
        }
    }
}
