/*
 * Loads every identifier sequence row together with its related sequence-number data, maps each
 * entity to a sequence-number projection, and hands the results to the base class query helper
 * before turning them into a dictionary keyed by integer.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class AccountIdentifierSequencesQueryRespository : QueryRepositoryBase<IdentifierSequenceEntity, ISequenceNumberProjection>
    {
        /// <summary>
        /// Serves as the per-entity mapping delegate for GetAll, building the projection through
        /// CloneFactory.Copy from the entity alone.
        /// </summary>
        public static ISequenceNumberProjection Map(IdentifierSequenceEntity source)
        {
            return CloneFactory.Copy<IdentifierSequenceEntity, ISequenceNumberProjection, ISequenceNumberProjection>(source);
        }

        public IDictionary<int, ISequenceNumberProjection> GetAll(IExecutionContext executionContext)
        {
            // No Where clause is applied, so every row is read on each call; the prefetch path
            // loads each row's sequence-number data along with it.
            var query = new QueryFactory().IdentifierSequence.WithPath(IdentifierSequenceEntity.PrefetchPathSequenceNumber);
            return base.ExecuteQuery(executionContext, query, Map)
                .ToDictionary();
        }
    }
}
