/*
 * Links a document Guid to an optional business event lifecycle Guid, with a last-modified time.
 */
using System;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class LinkedDocumentEntity : CommonEntityBase
    {
        public Guid? BusinessEventLifecycleUid { get; set; }
        public Guid DocumentId { get; set; }
        public DateTime LastModified { get; set; }
    }
}
