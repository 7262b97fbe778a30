/*
 * Loads payroll categories and works out, for each one, which payroll category ids its calculation
 * basis and its limit resolve to; it also answers whether an account is used by any category.
 * GetAll fetches every category with its linked-map children and projects each one through Map. It
 * then fetches every exempt map row and passes both to MapAssociatedPayrollCategory, which fills
 * the two associated-id arrays on the projections in place. Tax categories are filled first,
 * because the default federal wages and hours groups of other categories reuse the first tax
 * category's result. HasLinkedPayrollCategory is a separate existence query.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.Enums.Payroll;
using VALNEVIK.Huxley.BusinessLayer.Entities;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    /// <summary>
    /// Read-only repository over PayrollCategoryEntity that returns IPayrollCategoryProjection
    /// objects.
    /// </summary>
    public class PayrollCategoryQueryRepository : QueryRepositoryBase<PayrollCategoryEntity, IPayrollCategoryProjection>, IPayrollCategoryQueryRepository
    {
        /// <summary>
        /// The two default ids pick which WagesGroup and HoursGroup categories follow the tax
        /// category's exemptions rather than their own exempt map rows.
        /// </summary>
        public IDictionary<int, IPayrollCategoryProjection> GetAll(IExecutionContext executionContext, int defaultFederalWagesPayrollCategoryId, int defaultFederalHoursPayrollCategoryId)
        {
            // The prefetch path loads LinkedPayrollCategoryMapsUsingParent, which Map reads to
            // fill LinkedHourlyWagesPayrollCategoryIds.
            var payrollCategoryQuery = (new QueryFactory()).PayrollCategory.WithPath(PayrollCategoryEntity.PrefetchPathLinkedPayrollCategoryMapsUsingParent);
            var payrollCategories = ExecuteQuery(executionContext, payrollCategoryQuery, Map).ToDictionary();

            //pull out Exempt Payroll Category
            var query = (new QueryFactory()).ExemptPayrollCategoryMap;//all rows.
            // Every exempt map row is loaded, so associations for all categories are resolved in
            // memory without further queries.
            var exemptPayrollCategoryEntities =FetchQueryEntity<ExemptPayrollCategoryMapEntity>(executionContext,query).ToList();

            // The returned dictionary is the same one built above, with its projections changed in
            // place.
            return MapAssociatedPayrollCategory(payrollCategories, exemptPayrollCategoryEntities, defaultFederalWagesPayrollCategoryId, defaultFederalHoursPayrollCategoryId);
        }    

        /// <summary>
        /// True when at least one payroll category points at accountId in a column that its type
        /// uses.
        /// </summary>
        public bool HasLinkedPayrollCategory(IExecutionContext executionContext,int accountId)
        {
            // For these types only AccountId is compared.
            var linkedArray = new List<PayrollCategoryType>() {
                PayrollCategoryType.Wages,
                PayrollCategoryType.Deduction,
                PayrollCategoryType.Leave,
                PayrollCategoryType.Tax,
                PayrollCategoryType.EarningsLump,
                PayrollCategoryType.EarningsSalary
            };

            // For these types a match on either AccountId or ExpenseAccountId counts, so a
            // category used only as an expense account is still reported. Types in neither list
            // never match.
            var nonlinkedArray = new List<PayrollCategoryType>() {
                PayrollCategoryType.Superannuation,
                PayrollCategoryType.EmployerExpense
            };
                
            var predicates = 
                (new PredicateExpression(PayrollCategoryFields.Type.In(linkedArray) & PayrollCategoryFields.AccountId == accountId))
                |
                (new PredicateExpression(PayrollCategoryFields.Type.In(nonlinkedArray) & (PayrollCategoryFields.AccountId == accountId | PayrollCategoryFields.ExpenseAccountId == accountId)));

            // Only RecordId is selected, because Exists needs no other column.
            return (new QueryFactory())
                .PayrollCategory.Select(PayrollCategoryFields.RecordId)
                .Any(predicates)
                .Exists(executionContext);
        }
        


        /// <summary>
        /// Public and static, so it can be called on prepared data without a database. It sets
        /// AssociatedCalculationPayrollCategoryIds and AssociatedLimitPayrollCategoryIds on every
        /// projection and returns the input dictionary.
        /// </summary>
        public static IDictionary<int, IPayrollCategoryProjection> MapAssociatedPayrollCategory(IDictionary<int,IPayrollCategoryProjection> payrollCategories, IList<ExemptPayrollCategoryMapEntity> exemptPayrollCategoryMapEntities, int defaultFederalWagesPayrollCategoryId, int defaultFederalHoursPayrollCategoryId)
        {
            var payrollCategoryValues = payrollCategories.Values.ToList();
            // grouping category
            var groupedPayrollCategories = payrollCategoryValues.GroupBy(a =>a.Type).ToDictionary(a => a.Key, a => a.ToList());
            // Tax categories must be resolved before the loop below, which reads the first tax
            // category's calculation ids.
            var taxCategories = payrollCategoryValues.Where(a => a.Type == PayrollCategoryType.Tax).ToList();

            foreach (var taxCategory in taxCategories)
            {
                taxCategory.AssociatedCalculationPayrollCategoryIds = GetTaxCalculationBasisAssociatedPayrollCategoryIds(payrollCategories, groupedPayrollCategories, exemptPayrollCategoryMapEntities, taxCategory);
                // Tax categories are given an empty limit array, so their limit field is never
                // read.
                taxCategory.AssociatedLimitPayrollCategoryIds = new int[] { };
            }

            var linkWagePayrollCategories = payrollCategoryValues.Where(a => a.Type == PayrollCategoryType.Wages).ToList();
            var linkHourlyPayrollCategories = linkWagePayrollCategories.Where(a => a.WageType.GetValueOrDefault() == WagePayrollCategoryType.HourlyWages).ToList();
            // The throw happens even when other categories exist, so the data must contain at
            // least one Tax category. Only the first one is used for the default federal groups.
            var taxPayrollCategory = taxCategories.FirstOrDefault() ?? throw new System.IO.InvalidDataException("Missing Tax Payroll Category in the database.");

            // Including Payroll category that is a System Category AND Gross Wages

            var grossWages = payrollCategories.Where(x => x.Value.IsSystem &&
                x.Value.GroupCalculatorKey == WagesGroupPayrollCategory.GrossWagesCalcKey).Select(x => x.Value.Id);

            // -1 means no system Gross Wages category exists, and it turns off the substitution
            // below.
            var grossWageId = grossWages.Any() ? grossWages.First() : -1;

            foreach (var payrollCategory in payrollCategoryValues.Except(taxCategories))
            {
                // Example: with a system Gross Wages category of id 12, a category whose
                // CalculationBasis is 3 resolves to 12 in place of its
                // CalculationBasisPayrollCategoryId. With no such category, it keeps its own basis
                // id.
                var associatedPayrollCategoryId = payrollCategory.CalculationBasis.HasValue && payrollCategory.CalculationBasis.Value == 3 && grossWageId != -1
                                                    ? grossWageId
                                                    : payrollCategory.CalculationBasisPayrollCategoryId;
                payrollCategory.AssociatedCalculationPayrollCategoryIds = GetAssociatedPayrollCategoryIds(payrollCategories, exemptPayrollCategoryMapEntities, payrollCategory, associatedPayrollCategoryId, linkWagePayrollCategories, linkHourlyPayrollCategories, taxPayrollCategory, defaultFederalWagesPayrollCategoryId, defaultFederalHoursPayrollCategoryId);
                // Limits follow the same rules as the calculation basis, only starting from
                // LimitPayrollCategoryId, with no Gross Wages substitution.
                payrollCategory.AssociatedLimitPayrollCategoryIds = GetAssociatedPayrollCategoryIds(payrollCategories, exemptPayrollCategoryMapEntities, payrollCategory, payrollCategory.LimitPayrollCategoryId, linkWagePayrollCategories, linkHourlyPayrollCategories, taxPayrollCategory, defaultFederalWagesPayrollCategoryId, defaultFederalHoursPayrollCategoryId);
            }

            return payrollCategories;
        }
        /// <summary>
        /// Expands one referenced id. A null id gives an empty array. A WagesGroup or HoursGroup
        /// becomes a set of member ids. Any other type gives the id on its own.
        /// </summary>
        private static int[] GetAssociatedPayrollCategoryIds(IDictionary<int,IPayrollCategoryProjection> payrollCategories, IList<ExemptPayrollCategoryMapEntity> exemptPayrollCategoryMapEntities, IPayrollCategoryProjection payrollCategory, int? associatedPayrollCategoryId, IList<IPayrollCategoryProjection> wagesPayrollCategories, IList<IPayrollCategoryProjection> hourlyPayrollCategories, IPayrollCategoryProjection taxPayrollCategory, int defaultFederalWagesPayrollCategoryId, int defaultFederalHoursPayrollCategoryId)
        {
            if (associatedPayrollCategoryId != null)
            {
                // associatedPayrollCategoryId must be a key in payrollCategories.
                var linkedPayrollCategory = payrollCategories[associatedPayrollCategoryId.Value];

                // For the default federal wages group, the result is the wages that the first tax
                // category counts. Intersect also removes duplicates.
                if (linkedPayrollCategory.Type == PayrollCategoryType.WagesGroup && associatedPayrollCategoryId == defaultFederalWagesPayrollCategoryId)
                    return wagesPayrollCategories.Select(a => a.Id).Intersect(taxPayrollCategory.AssociatedCalculationPayrollCategoryIds).ToArray();
                else if (linkedPayrollCategory.Type == PayrollCategoryType.WagesGroup && associatedPayrollCategoryId != defaultFederalWagesPayrollCategoryId)
                    return wagesPayrollCategories.Select(a => a.Id).Except(exemptPayrollCategoryMapEntities.Where(a => a.SourcePayrollCategoryId == payrollCategory.Id).Select(a => a.ExemptPayrollCategoryId)).ToArray();

                // Hours groups follow the wages rules but start from hourly wages only.
                if (linkedPayrollCategory.Type == PayrollCategoryType.HoursGroup && associatedPayrollCategoryId == defaultFederalHoursPayrollCategoryId)
                    return hourlyPayrollCategories.Select(a => a.Id).Intersect(taxPayrollCategory.AssociatedCalculationPayrollCategoryIds).ToArray();
                else if (linkedPayrollCategory.Type == PayrollCategoryType.HoursGroup && associatedPayrollCategoryId != defaultFederalHoursPayrollCategoryId)
                    return hourlyPayrollCategories.Select(a => a.Id).Except(exemptPayrollCategoryMapEntities.Where(a => a.SourcePayrollCategoryId == payrollCategory.Id).Select(a => a.ExemptPayrollCategoryId)).ToArray();

                return new int[] { associatedPayrollCategoryId.Value };
            }
            return new int[] { };
        }

        /// <summary>
        /// Builds a tax category's calculation ids from up to three groups: deductions, wages and
        /// lump-sum earnings. It reads rows where this tax is the ExemptPayrollCategoryId and uses
        /// their source ids.
        /// </summary>
        private static int[] GetTaxCalculationBasisAssociatedPayrollCategoryIds(IDictionary<int,IPayrollCategoryProjection> payrollCategories, Dictionary<PayrollCategoryType, List<IPayrollCategoryProjection>> payrollCategoryGroups, IList<ExemptPayrollCategoryMapEntity> exemptPayrollCategoryMapEntities, IPayrollCategoryProjection payrollCategory)
        {
            var result = new List<int>();

            if (payrollCategoryGroups.ContainsKey(PayrollCategoryType.Deduction))
            {
                var deductionPayrollCategories = payrollCategoryGroups[PayrollCategoryType.Deduction];
                // Deductions are included only when an exempt row names them as source and this
                // tax as the exempt category. The join drops sources that are not deductions.
                var exemptDeductionIds = exemptPayrollCategoryMapEntities
                                                                .Where(epc => epc.ExemptPayrollCategoryId == payrollCategory.Id)
                                                                .Join(deductionPayrollCategories,
                                                                epc => epc.SourcePayrollCategoryId,
                                                                pc => pc.Id,
                                                                (epc, pc) => epc.SourcePayrollCategoryId);

                result.AddRange(exemptDeductionIds);
            }

            if (payrollCategoryGroups.ContainsKey(PayrollCategoryType.Wages))
            {
                var erosterPayrollCategoryIds = payrollCategoryGroups[PayrollCategoryType.Wages].Select(pc => pc.Id);

                var erosterPayrollCategoryInExemptCategory = exemptPayrollCategoryMapEntities
                                                            .Where(epc => epc.ExemptPayrollCategoryId == payrollCategory.Id)
                                                            .Select(epc => epc.SourcePayrollCategoryId);

                // Wages are included by default and left out when a row names them as source
                // against this tax. Example: wages 5 and 6 with one row source 6 to this tax give
                // 5.
                var nonExemptWagesIds = erosterPayrollCategoryIds.Except(erosterPayrollCategoryInExemptCategory);

                result.AddRange(nonExemptWagesIds);
            }

            if (payrollCategoryGroups.ContainsKey(PayrollCategoryType.EarningsLump))
            {
                var lumpSumEarningsPayrollCategories = payrollCategoryGroups[PayrollCategoryType.EarningsLump];

                // Every row's ExemptPayrollCategoryId must be a key in payrollCategories, because
                // it is looked up while AddRange enumerates this query.
                var nonTaxExemptions = exemptPayrollCategoryMapEntities
                                    .Where(a => payrollCategories[a.ExemptPayrollCategoryId].Type != PayrollCategoryType.Tax);

                // Lump sums are left out only by rows whose exempt category is not a Tax type and
                // whose exempt id is this category.
                var nonExemptLumpSumEarningsIds = lumpSumEarningsPayrollCategories
                                                        .Select(pc => pc.Id)
                                                        .Except(nonTaxExemptions.Where(epc => epc.ExemptPayrollCategoryId == payrollCategory.Id)
                                                        .Select(epc => epc.SourcePayrollCategoryId));

                result.AddRange(nonExemptLumpSumEarningsIds);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Passed to ExecuteQuery in GetAll to project each fetched entity.
        /// </summary>
        public static IPayrollCategoryProjection Map(PayrollCategoryEntity source)
        {
            // CloneFactory.Copy fills the projection from the entity.
            var projected = CloneFactory.Copy<PayrollCategoryEntity, IPayrollCategoryProjection, IPayrollCategoryProjection>(source);
            // Collects the hourly-wage ids from the prefetched parent map rows. It does not filter
            // or remove duplicates.
            projected.LinkedHourlyWagesPayrollCategoryIds = source.LinkedPayrollCategoryMapsUsingParent.Select(a => a.LinkedHourlyWagesPayrollCategoryId).ToArray();
            return projected;
        }
    }
}
