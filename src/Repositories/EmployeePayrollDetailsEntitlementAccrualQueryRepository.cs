/*
 * Reads entitlement accrual rows through LLBLGen QuerySpec queries and turns each entity into a
 * projection with Map. GetEmployeePayrollDetailsEntitlementAccruals fetches rows that match a set
 * of composite keys. GetAll and GetByEmployeePayRollDetailId run the same steps and differ only in
 * their query filter and in where the register list comes from. Both load accrual rows and set
 * each row's AsOfBalance from the summed amounts of matching payroll category registers. When a
 * pay run date lands in a payroll year later than the configured current year and no registers
 * exist for it, both also append synthesized rows for that new year, carrying the current year's
 * balances forward.
 */
namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using VALNEVIK.ARLive.API;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.ARLive.QueryRepository.API.Repositories;
    using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
    using VALNEVIK.Huxley.API.Entities;
    using VALNEVIK.Huxley.API.Projections;
    using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
    using VALNEVIK.Huxley.Utilities;

    using SD.LLBLGen.Pro.ORMSupportClasses;
    using SD.LLBLGen.Pro.QuerySpec;

    /// <summary>
    /// Represents the entitlement accrual query repository.
    /// </summary>
    public class EmployeePayrollDetailsEntitlementAccrualQueryRepository : QueryRepositoryBase<EmployeePayrollDetailsEntitlementAccrualEntity,
                                                                                               IEmployeePayrollDetailsEntitlementAccrualProjection>,
                                                                           IEmployeePayrollDetailsEntitlementAccrualQueryRepository
    {
        /// <summary>
        /// The Get EmployeePayrollDetailsEntitlementAccruals
        /// </summary>
        /// <param name="registerKey">
        /// The Register Key
        /// </param>
        /// <returns>
        /// The
        /// GetEmployeePayrollDetailsEntitlementAccruals
        /// </returns>        
        public IDictionary<int, IEmployeePayrollDetailsEntitlementAccrualProjection> GetEmployeePayrollDetailsEntitlementAccruals(
            IExecutionContext executionContext,
            IEmployeePayrollDetailsEntitlementAccrualKey[] registerKey)
        {
            // A null key array is rejected with an exception, while an empty array is answered by
            // the next check without building any query.
            if (registerKey == null)
            {
                throw new ArgumentNullException("registerKey");
            }

            // With no keys there can be no matching rows, so an empty dictionary is returned and
            // the database is not queried.
            if (registerKey.Length == 0)
            {
                return new Dictionary<int, IEmployeePayrollDetailsEntitlementAccrualProjection>();
            }

            var resultSet = new List<IEmployeePayrollDetailsEntitlementAccrualProjection>();

            // Each subset produced by Split(200) gets its own query, and its rows are appended to
            // resultSet, so the returned dictionary spans every subset.
            foreach (var subset in registerKey.Split(200))
            {
                // The IN predicate compares the three fields in this order (details id,
                // entitlement category id, payroll year) against each key in the subset, so a row
                // matches only on all three.
                var query =
                    new QueryFactory().EmployeePayrollDetailsEntitlementAccrual
                        .Where(InPredicateProducers.In<IEmployeePayrollDetailsEntitlementAccrualKey>(
                            new EntityField2[]
                            {
                                EmployeePayrollDetailsEntitlementAccrualFields.EmployeePayrollDetailsId,
                                EmployeePayrollDetailsEntitlementAccrualFields.EntitlementPayrollCategoryId,
                                EmployeePayrollDetailsEntitlementAccrualFields.PayrollYear
                            },
                            subset));

                resultSet.AddRange(
                    this.ExecuteQuery(
                        executionContext,
                        query,
                        Map));
            }

            return resultSet.ToDictionary();
        }

        /// <summary>
        /// Copies an entity into a projection through CloneFactory. It is the row mapper for every
        /// query here and also turns the synthesized entities into projections.
        /// </summary>
        public static IEmployeePayrollDetailsEntitlementAccrualProjection Map(EmployeePayrollDetailsEntitlementAccrualEntity source)
        {
            return CloneFactory.Copy<EmployeePayrollDetailsEntitlementAccrualEntity, IEmployeePayrollDetailsEntitlementAccrualProjection, IEmployeePayrollDetailsEntitlementAccrualProjection>(
                source);
        }

        public IDictionary<int, IEmployeePayrollDetailsEntitlementAccrualProjection> GetAll(IExecutionContext executionContext, DateTime? payRunDate = null)
        {
            var query = new QueryFactory().EmployeePayrollDetailsEntitlementAccrual;
            // Registers are first fetched for the given pay run date, or with a null date when
            // none is passed. This list is the only source of each row's AsOfBalance.
            IList<IEmployeePayrollCategoryRegistersProjection> employeePayRollRegisters = new EmployeePayrollCategoryRegistersQueryRepository().GetAll(
                executionContext,
                payRunDate);

            bool shouldComputeRegisters = false;
            int currentPayrollYear = 0, payRunDateYear = 0;

            // Only when a date was given and it returned no registers does the code consult
            // payroll settings to see whether the run falls in a later payroll year.
            if (payRunDate.HasValue && employeePayRollRegisters.Count == 0)
            {
                var payrollSettings = new PayrollSettingsQueryRepository().GetAll(executionContext);
                payRunDateYear = payRunDate.Value.GetPayrollYear();

                // If settings give current year N and the pay run date falls in payroll year N+1,
                // this holds and the roll-forward path is taken. A run within year N leaves the
                // empty register list as is.
                if (payRunDateYear > payrollSettings.CurrentYear)
                {
                    // All registers are refetched without a date filter so that the current year's
                    // balances can be carried forward. The settings' current year is kept to
                    // choose which rows to roll over.
                    employeePayRollRegisters = new EmployeePayrollCategoryRegistersQueryRepository().GetAll(executionContext);
                    shouldComputeRegisters = true;
                    currentPayrollYear = payrollSettings.CurrentYear;
                }
            }

            var employeePayRollDetailsEntitlementAccrual = this.ExecuteQuery(executionContext, query, Map).ToDictionary();

            // AsOfBalance totals every register amount whose details id and payroll category match
            // the row, whatever the row's payroll year. A row with no matching register gets 0,
            // since Sum over an empty sequence is 0.
            foreach (IEmployeePayrollDetailsEntitlementAccrualProjection employeeRegister in employeePayRollDetailsEntitlementAccrual.Values)
            {
                employeeRegister.AsOfBalance = employeePayRollRegisters.Where(
                    x => employeeRegister != null
                         && x.EmployeePayrollDetailsId == employeeRegister.EmployeePayrollDetailsId
                         && x.PayrollCategoryId == employeeRegister.EntitlementPayrollCategoryId)
                    .Sum(x => x.Registers.Sum(y => y.Amount));
            }

            if (shouldComputeRegisters)
            {
                var latestYearRegisters = employeePayRollDetailsEntitlementAccrual.Values
                    .Where(x => x.PayrollYear == currentPayrollYear).ToList();

                // New keys continue after the largest loaded key, or start at 0 when nothing was
                // loaded, so they cannot collide with existing keys. For example, with keys 3 and
                // 7 and two rows to roll over, the new keys are 8 and 9.
                int index = employeePayRollDetailsEntitlementAccrual.Any() ?
                    employeePayRollDetailsEntitlementAccrual.Keys.Max() : -1;

                foreach (IEmployeePayrollDetailsEntitlementAccrualProjection register in latestYearRegisters)
                {
                    // The synthesized row for the pay run's year takes the current year's
                    // carry-over plus its computed balance; carry-over 5 with balance 12 gives 17.
                    // RecordId is set to -1 instead of a stored id.
                    var computedRegister = new EmployeePayrollDetailsEntitlementAccrualEntity
                    {
                        CarryOver = register.CarryOver + register.AsOfBalance,
                        EmployeePayrollDetailsId = register.EmployeePayrollDetailsId,
                        EntitlementPayrollCategoryId = register.EntitlementPayrollCategoryId,
                        PayrollYear = payRunDateYear,
                        RecordId = -1
                    };

                    // Synthesized rows are added after the balance loop has already run, so their
                    // AsOfBalance is not computed from registers.
                    employeePayRollDetailsEntitlementAccrual.Add(++index, Map(computedRegister));
                }
            }

            return employeePayRollDetailsEntitlementAccrual;
        }

        /// <summary>
        /// Same steps as GetAll, limited to one employee payroll details id. The caller supplies
        /// the register list, which must not be null because the balance loop enumerates it.
        /// </summary>
        public IDictionary<int, IEmployeePayrollDetailsEntitlementAccrualProjection> GetByEmployeePayRollDetailId(IExecutionContext executionContext,
            int employeePayRollDetailId, IList<IEmployeePayrollCategoryRegistersProjection> employeePayRollRegisters, DateTime? payRunDate = null)
        {
            var query = new QueryFactory().EmployeePayrollDetailsEntitlementAccrual
                .Where(EmployeePayrollDetailsEntitlementAccrualFields.EmployeePayrollDetailsId == employeePayRollDetailId);

            bool shouldComputeRegisters = false;
            int currentPayrollYear = 0, payRunDateYear = 0;

            if (payRunDate.HasValue && employeePayRollRegisters.Count == 0)
            {
                var payrollSettings = new PayrollSettingsQueryRepository().GetAll(executionContext);
                payRunDateYear = payRunDate.Value.GetPayrollYear();

                if (payRunDateYear > payrollSettings.CurrentYear)
                {
                    // Reassigning the parameter replaces only the local reference, so the list the
                    // caller passed is left unchanged.
                    employeePayRollRegisters = new EmployeePayrollCategoryRegistersQueryRepository().GetAll(executionContext);
                    shouldComputeRegisters = true;
                    currentPayrollYear = payrollSettings.CurrentYear;
                }
            }

            var employeePayRollDetailsEntitlementAccrual = this.ExecuteQuery(executionContext, query, Map).ToDictionary();

            foreach (IEmployeePayrollDetailsEntitlementAccrualProjection employeeRegister in employeePayRollDetailsEntitlementAccrual.Values)
            {
                employeeRegister.AsOfBalance = employeePayRollRegisters.Where(
                    x => employeeRegister != null
                         && x.EmployeePayrollDetailsId == employeeRegister.EmployeePayrollDetailsId
                         && x.PayrollCategoryId == employeeRegister.EntitlementPayrollCategoryId)
                    .Sum(x => x.Registers.Sum(y => y.Amount));
            }

            if (shouldComputeRegisters)
            {
                var latestYearRegisters = employeePayRollDetailsEntitlementAccrual.Values
                    .Where(x => x.PayrollYear == currentPayrollYear).ToList();

                int index = employeePayRollDetailsEntitlementAccrual.Any() ?
                    employeePayRollDetailsEntitlementAccrual.Keys.Max() : -1;

                foreach (IEmployeePayrollDetailsEntitlementAccrualProjection register in latestYearRegisters)
                {
                    var computedRegister = new EmployeePayrollDetailsEntitlementAccrualEntity
                    {
                        CarryOver = register.CarryOver + register.AsOfBalance,
                        EmployeePayrollDetailsId = register.EmployeePayrollDetailsId,
                        EntitlementPayrollCategoryId = register.EntitlementPayrollCategoryId,
                        PayrollYear = payRunDateYear,
                        RecordId = -1
                    };

                    employeePayRollDetailsEntitlementAccrual.Add(++index, Map(computedRegister));
                }
            }

            return employeePayRollDetailsEntitlementAccrual;
        }
    }
}
