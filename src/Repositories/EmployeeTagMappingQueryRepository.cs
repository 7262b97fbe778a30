/*
 * Loads card-to-tag mappings for cards of the tag-card type and exposes each one as a projection
 * carrying its tag's value. GetAll builds the query, and Map copies each entity and fills TagValue
 * from the prefetched tag.
 */
namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    using System.Collections.Generic;

    using VALNEVIK.ARLive.API;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
    using VALNEVIK.Huxley.API.Entities;
    using VALNEVIK.Huxley.API.Projections;
    using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

    using SD.LLBLGen.Pro.QuerySpec;

    /// <summary>
    /// Represents the EmployeeTagMapping repository.
    /// </summary>
    public class EmployeeTagMappingQueryRepository : QueryRepositoryBase<CardTagMappingEntity, IEmployeeTagMappingProjection>
    {
        /// <summary>
        /// The get all employee tag mappings
        /// </summary>
        /// <returns>
        /// The list of employee tag mappings
        /// </returns>
        public IDictionary<int, IEmployeeTagMappingProjection> GetAll(IExecutionContext executionContext)
        {
            // The inner join to the card makes CardFields available for the filter, so mappings
            // whose card is not a tag card are excluded. The prefetch path loads the related Tag
            // that Map reads.
            var query = new QueryFactory().CardTagMapping
                .From(QueryTarget.InnerJoin(CardTagMappingEntity.Relations.CardEntityUsingCardId))
                .WithPath(CardTagMappingEntity.PrefetchPathTag)
                .Where(CardFields.CardType == CardType.TagCard);

            return this.ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        public static IEmployeeTagMappingProjection Map(CardTagMappingEntity source)
        {
            var target = CloneFactory.Copy<CardTagMappingEntity, IEmployeeTagMappingProjection, IEmployeeTagMappingProjection>(source);

            // Without the prefetch path in GetAll, Tag would not be loaded here. A mapping with no
            // tag gets an empty string instead of null.
            target.TagValue = source.Tag != null ? source.Tag.Tag : string.Empty;

            return target;
        }
    }
}
