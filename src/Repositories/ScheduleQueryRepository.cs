/*
 * Loads schedules grouped by event template. Actions matching the requested template ids and
 * action types are fetched with their schedule actions, and those carry schedules filtered by
 * schedule type. Each template id then maps to its schedules copied into IScheduleProjection
 * instances. The database is queried once through FetchQueryEntity; the per-group sequences are
 * lazy projections over the fetched graph.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.API.Repositories;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.ARLive.Projections;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.Huxley.Presentation.API.PresentationEntities;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class ScheduleQueryRepository : QueryRepositoryBase<ScheduleEntity, IScheduleProjection>,
        IScheduleQueryRepository
    {
        /// <summary>
        /// Builds the projection by CloneFactory.Copy from the entity's members.
        /// </summary>
        private static IScheduleProjection Map(ScheduleEntity source)
        {
            return CloneFactory.Copy<ScheduleEntity, IScheduleProjection, IScheduleProjection>(source);
        }

        public IDictionary<int, IEnumerable<IScheduleProjection>> GetScheduleDictionary(
            IExecutionContext executionContext,
            int[] eventTemplateIds,
            ActionType[] actionTypes,
            ScheduleType[] scheduleTypes
        )
        {
            var factory = new QueryFactory();

            // Only EventTemplateId and Type are fetched from each action and only ScheduleId from
            // each schedule action; comparing a field with an array gives an IN condition.
            var actions = factory.Action
                .Include(ActionFields.EventTemplateId, ActionFields.Type)
                .WithPath(
                    ActionEntity.PrefetchPathScheduleActions
                        .WithInclusions(ScheduleActionFields.ScheduleId)
                        .WithSubPath(
                            ScheduleActionEntity.PrefetchPathSchedule.WithFilter(
                                ScheduleFields.Type == scheduleTypes
                            )
                        )
                )
                .Where(ActionFields.EventTemplateId == eventTemplateIds)
                .Where(ActionFields.Type == actionTypes);


            // Schedules rejected by the type filter leave sa.Schedule null, and those entries are
            // dropped. Only templates with at least one fetched action get a key, and that key may
            // map to an empty sequence.
            return FetchQueryEntity(executionContext, actions).GroupBy(a => a.EventTemplateId.Value).ToDictionary(
                g => g.Key,
                g => g.SelectMany(a => a.ScheduleActions).Where(sa => sa.Schedule != null).Select(sa => Map(sa.Schedule))
            );
        }
    }
}
