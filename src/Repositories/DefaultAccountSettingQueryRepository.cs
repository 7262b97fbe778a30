/*
 * Loads every company default account row, clones each into a projection with CloneFactory and
 * keys the results by their setting type so callers can look a setting up directly.
 */
namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
	using VALNEVIK.ARLive.API;
	using VALNEVIK.ARLive.Dynamic;
	using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
	using VALNEVIK.Huxley.API.Core;
	using VALNEVIK.Huxley.API.Projections;
	using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
	using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
	using System.Collections.Generic;
	using System.Linq;

	public class DefaultAccountSettingQueryRepository : QueryRepositoryBase<CompanyDefaultAccountEntity, IDefaultAccountSettingProjection>
	{
		public IDictionary<DefaultAccountSettingType, IDefaultAccountSettingProjection> GetAllDefaultSettings(
			IExecutionContext executionContext)
		{
			var queryFactory = new QueryFactory();
			var query = queryFactory.CompanyDefaultAccount;

			// ToDictionary throws ArgumentException if two rows share a SettingType; an empty
			// table gives an empty dictionary.
			return this.ExecuteQuery(executionContext, query, Map).ToDictionary(a => a.SettingType, a => a);
		}

		public static IDefaultAccountSettingProjection Map(CompanyDefaultAccountEntity source)
		{
			return CloneFactory.Copy<CompanyDefaultAccountEntity, IDefaultAccountSettingProjection, IDefaultAccountSettingProjection>(source);
		}
	}
}
