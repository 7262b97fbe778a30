/*
 * Query contract that returns schedule projections grouped under integer keys for the given arrays
 * of event template ids, action types and schedule types.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.ARLive.Projections;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.Presentation.API.PresentationEntities;

namespace VALNEVIK.ARLive.QueryRepository.API.Repositories
{
    public interface IScheduleQueryRepository
    {
        IDictionary<int, IEnumerable<IScheduleProjection>> GetScheduleDictionary(IExecutionContext executionContext, int[] eventTemplateIds, ActionType[] actionTypes, ScheduleType[] scheduleTypes);
    }
}
