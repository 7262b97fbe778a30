/*
 * Declares a query repository over identifier sequence entities and IIdentifierSequenceProjection.
 * It has no query methods of its own, only an empty constructor and a private nested shape.
 */
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class IdentifierSequenceQueryRepository : QueryRepositoryBase<IdentifierSequenceEntity, IIdentifierSequenceProjection>
    {
        public IdentifierSequenceQueryRepository()
        {
        }

        /// <summary>
        /// Holds a display id, an event type, an id and a byte-array change counter. No member of
        /// the enclosing class reads or creates it.
        /// </summary>
        private class IdentifierSequenceProjection
        {
            public string DisplayID { get; set; }
            public IdentifierSequenceEventType Type { get; set; }
            public int Id { get; set; }
            public byte[] ChangeCtr { get; set; }
        }
    }
}
