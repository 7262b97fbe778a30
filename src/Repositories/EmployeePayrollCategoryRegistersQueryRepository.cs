/*
 * Loads the payroll category register headers for one payroll year, each with its child register
 * rows, and maps them into projections whose child amounts are activity plus adjustment. The year
 * comes from a supplied date through DateUtility.GetPayrollYear. With no date, it comes from the
 * current year in payroll settings, or from a year the caller passes in. GetAll filters by year
 * only, and the GetByEmployeePayRollDetailId overloads also filter by one payroll detail id. Each
 * query prefetches the child registers that Map iterates.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.API.Repositories;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using System;
using VALNEVIK.Huxley.Utilities;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class EmployeePayrollCategoryRegistersQueryRepository : QueryRepositoryBase<EmployeePayrollCategoryRegistersEntity, IEmployeePayrollCategoryRegistersProjection>, IEmployeePayrollCategoryRegisterQueryRepository
    {
        public IList<IEmployeePayrollCategoryRegistersProjection> GetAll(IExecutionContext executionContext, DateTime? date = null)
        {
            var payrollSettingsQueryResult = new PayrollSettingsQueryRepository().GetAll(executionContext);
            // With no date, the settings' CurrentYear is used. Otherwise the year is derived from
            // the date by GetPayrollYear.
            var payrollYear = date == null ? payrollSettingsQueryResult.CurrentYear : DateUtility.GetPayrollYear(date.Value);

            var query = new QueryFactory()
                .EmployeePayrollCategoryRegisters
                .Where(EmployeePayrollCategoryRegistersFields.Year == payrollYear)
                .WithPath(EmployeePayrollCategoryRegistersEntity.PrefetchPathEmployeePayrollCategoryRegisters);

            return ExecuteQuery(executionContext, query, Map).ToList();
        }

        /// <summary>
        /// Works like GetAll but also requires EmployeePayrollDetailsId to match, and both
        /// conditions must hold.
        /// </summary>
        public IList<IEmployeePayrollCategoryRegistersProjection> GetByEmployeePayRollDetailId(IExecutionContext executionContext, int employeePayRollDetailId, DateTime? date = null)
        {
            var payrollSettingsQueryResult = new PayrollSettingsQueryRepository().GetAll(executionContext);
            var payrollYear = date == null ? payrollSettingsQueryResult.CurrentYear : DateUtility.GetPayrollYear(date.Value);

            var query = new QueryFactory()
                .EmployeePayrollCategoryRegisters
                .Where(EmployeePayrollCategoryRegistersFields.EmployeePayrollDetailsId == employeePayRollDetailId)
                .AndWhere(EmployeePayrollCategoryRegistersFields.Year == payrollYear)
                .WithPath(EmployeePayrollCategoryRegistersEntity.PrefetchPathEmployeePayrollCategoryRegisters);

            return ExecuteQuery(executionContext, query, Map).ToList();
        }
        /// <summary>
        /// Takes the current year from the caller instead of loading payroll settings, and uses it
        /// only when date is null.
        /// </summary>
        public IList<IEmployeePayrollCategoryRegistersProjection> GetByEmployeePayRollDetailId(IExecutionContext executionContext, int employeePayRollDetailId, int currentYear , DateTime? date = null)
        {
            var payrollYear = date == null ? currentYear : DateUtility.GetPayrollYear(date.Value);

            var query = new QueryFactory()
                .EmployeePayrollCategoryRegisters
                .Where(EmployeePayrollCategoryRegistersFields.EmployeePayrollDetailsId == employeePayRollDetailId)
                .AndWhere(EmployeePayrollCategoryRegistersFields.Year == payrollYear)
                .WithPath(EmployeePayrollCategoryRegistersEntity.PrefetchPathEmployeePayrollCategoryRegisters);

            return ExecuteQuery(executionContext, query, Map).ToList();
        }
        public static IEmployeePayrollCategoryRegistersProjection Map(EmployeePayrollCategoryRegistersEntity source)
        {
            var target = CloneFactory.Copy<EmployeePayrollCategoryRegistersEntity, IEmployeePayrollCategoryRegistersProjection, IEmployeePayrollCategoryRegistersProjection> (source);

            // Each child register is copied on its own and appended. Add is called directly on
            // target.Registers, so that collection must already exist after the header copy.
            foreach (var register in source.EmployeePayrollCategoryRegisters)
            {
                var itemTarget = CloneFactory.Copy<EmployeePayrollCategoryRegisterEntity, IEmployeePayrollCategoryRegister, IEmployeePayrollCategoryRegister>(register);
                // Amount is derived from two fields, for example Activity 120.50 and Adjustment
                // -20.50 give Amount 100.00.
                itemTarget.Amount = register.Activity + register.Adjustment;
                target.Registers.Add(itemTarget);
            }

            return target;
        }
    }
}
