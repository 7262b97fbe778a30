/*
 * Query contract for linked documents. It lists unlinked documents or those from a date, fetches
 * one by document id or by event lifecycle id, and maps an array of document ids to existing
 * documents.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public interface ILinkedDocumentQueryRepository
    {
        IList<ILinkedDocument> GetUnlinkedDocuments(IExecutionContext executionContext);
        IList<ILinkedDocument> GetLinkedDocumentsFromDate(IExecutionContext executionContext, DateTime fromDate);
        ILinkedDocument GetLinkedDocumentByDocumentId(IExecutionContext executionContext, Guid documentId);
        /// <summary>
        /// Returns the LLBLGen entity class instead of the ILinkedDocument interface, for callers
        /// that need the entity type itself.
        /// </summary>
        LinkedDocumentEntity GetLinkedDocumentEntityByDocumentId(IExecutionContext executionContext, Guid documentId);
        ILinkedDocument GetLinkedDocumentByEventLifecycleUid(IExecutionContext executionContext, Guid lifecycleUid);
        /// <summary>
        /// Results are keyed by integer, not by the Guid document ids passed in.
        /// </summary>
        IDictionary<int, ILinkedDocument> GetExistingDocuments(IExecutionContext executionContext, Guid[] documentIds);
    }
}
