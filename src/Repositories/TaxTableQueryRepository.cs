/*
 * Loads tax tables with their lines and derives two flags from each table's description text. Map
 * copies the table, sets the flags through exact, case-sensitive string matches, and appends a
 * copy of every prefetched line. IsTaxTableDataLoaded separately checks whether any tax table data
 * row exists.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class TaxTableQueryRepository : QueryRepositoryBase<TaxTableEntity, ITaxTableProjection>, ITaxTableQueryRepository
    {
        public IDictionary<int, ITaxTableProjection> GetAll(IExecutionContext executionContext)
        {
            var query = new QueryFactory().TaxTable
                .WithPath(TaxTableEntity.PrefetchPathTaxTableLines);

            return ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        public static ITaxTableProjection Map(TaxTableEntity source)
        {
            var projection = source.Copy<TaxTableEntity, ITaxTableProjection, ITaxTableProjection>();
            projection.FlatTaxTreatment = FlatTaxTreatment(source.Description);
            projection.AlwaysRoundDown = AlwaysRoundDown(source.Description);

            foreach (var taxTableLine in source.TaxTableLines)
            {
                // Lines are appended in the order the prefetch returned them, with no sorting
                // applied here.
                projection.Lines.Add(taxTableLine.Copy<TaxTableLineEntity, ITaxTableLine, ITaxTableLine>());
            }

            return projection;
        }

        public bool IsTaxTableDataLoaded(IExecutionContext executionContext)
        {
            var query = new QueryFactory().TaxTableData;
            return query.Any().Exists(executionContext);
        }

        /// <summary>
        /// True only for an exact match with one of these nine descriptions. A null description, or
        /// one that differs in spacing or case, gives false.
        /// </summary>
        public static bool FlatTaxTreatment(string taxTableDesc)
        {
            return taxTableDesc == "No Tax File Number Resident"
                || taxTableDesc == "No Tax File Number Foreign Resident"
                || taxTableDesc == "No Tax File Number Working Holiday Maker"
                || taxTableDesc == "Shearer / Horticultural Resident"
                || taxTableDesc == "Shearer / Horticultural Foreign Resident"
                || taxTableDesc == "Shearer Resident"
                || taxTableDesc == "Shearer Foreign Resident"
                || taxTableDesc == "Horticultural Resident"
                || taxTableDesc == "Horticultural Foreign Resident";
        }

        /// <summary>
        /// These three descriptions are a subset of the flat-treatment list, so any table that
        /// always rounds down also gets flat treatment.
        /// </summary>
        public static bool AlwaysRoundDown(string taxTableDesc)
        {
            return taxTableDesc == "No Tax File Number Resident"
                || taxTableDesc == "No Tax File Number Foreign Resident"
                || taxTableDesc == "No Tax File Number Working Holiday Maker";
        }
    }
}
