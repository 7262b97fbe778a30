/*
 * Fetches the newest pay-salary-and-wages business events as projections. The method builds an
 * LLBLGen QuerySpec query and hands it to the base class's ExecuteQuery. Map then turns each
 * returned entity, along with its payment lines, into a projection.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.API.Repositories;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using SD.LLBLGen.Pro.QuerySpec;
using static VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.BusinessEventEntity;
using static VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses.BusinessEventFields;
using static SD.LLBLGen.Pro.QuerySpec.SortClauseProducers;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
	public class EmployeePaymentEventQueryRepository : QueryRepositoryBase<BusinessEventEntity, IEmployeePaymentEventProjection>, IEmployeePaymentEventQueryRepository {

		/// <summary>
		/// The default of 20 is declared only on the interface, so callers that hold the concrete
		/// type must pass count explicitly.
		/// </summary>
		public IEnumerable<IEmployeePaymentEventProjection> GetLastEmployeePaymentEvents(IExecutionContext executionContext, int count) {
			var qf = new QueryFactory();

		    // The line prefetch lets Map read EmployeePaymentEventLines. Sorting by RecordId
		    // descending before Limit makes "last" mean the highest record ids.
		    var query = qf.BusinessEvent.WithPath(PrefetchPathEmployeePaymentEventLines)
                .Where(Type == BusinessEventOfType.PaySalaryAndWages)
                .OrderBy(RecordId.Descending())
                .Limit(count);

			return ExecuteQuery(executionContext, query, Map);
		}

        public static IEmployeePaymentEventProjection Map(BusinessEventEntity source)
        {
            var result = CloneFactory.Copy<BusinessEventEntity, IEmployeePaymentEventProjection, IEmployeePaymentEventProjection>(source);

            // Each line is copied into its own projection and appended to result.Lines, so the
            // copied event projection must expose a non-null Lines collection.
            foreach (EmployeePaymentEventLineEntity line in source.EmployeePaymentEventLines)
            {
                var lineProjection = CloneFactory.Copy<EmployeePaymentEventLineEntity, IEmployeePaymentEventLineProjection, IEmployeePaymentEventLineProjection>(line);
                result.Lines.Add(lineProjection);
            }

            return result;
        }
    }
}
