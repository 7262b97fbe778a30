/*
 * Checks the context extension methods that read back values stored with SetGlobalValue under
 * ScopedValues keys. Each test loads data through query repositories or builds bare projections
 * with ARLiveDynamicType, stores them on Context, then reads them through typed getters. The tests
 * show by-id lookups converting stored dictionaries to other projection types, and null results
 * when an id, an entry or the dictionary is absent. They also show fallbacks when nothing is
 * stored and flags derived from the stored preferences, licence, company properties and
 * default-account settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Tests.Support;
using VALNEVIK.ARLive.QueryRepository.Utilities;
using VALNEVIK.Huxley.API.ARLive.Projections;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Enums.Payroll;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.API.Security.Licensing;
using VALNEVIK.Huxley.Services.API.PayrollAU.Entities;
using Xunit;

namespace VALNEVIK.ARLive.QueryRepository.Tests
{
    public class ScopedValueTests : DatabaseTest
    {
        [Fact]
        public void ByIdLookupsConvertScopedDictionariesToTheAskedProjection()
        {
            // Account 2 backs the ExportToMaster default setting, so the setting lookup below can
            // be checked against it.
            Db.Insert("Account", new { RecordId = 1, AcctType = (short)AccountType.Asset, AccountName = "Cheque" });
            Db.Insert("Account", new { RecordId = 2, AcctType = (short)AccountType.Income, AccountName = "Sales" });
            Db.Insert("CompanyDefaultAccount", new { RecordId = 8, SettingType = DefaultAccountSettingType.ExportToMaster, AccountId = 2 });
            var accounts = new AccountQueryRepository().GetAll(Context);
            Context.SetGlobalValue(ScopedValues.Accounts, accounts);
            Context.SetGlobalValue(ScopedValues.DefaultAccounts, new DefaultAccountSettingQueryRepository().GetAllDefaultSettings(Context));

            // Asking for the stored projection type returns the very object that was stored.
            Assert.Same(accounts[1], Context.GetAccountById<IAccountProjection>(1));
            // Asking for a different projection interface still carries the account's data, here
            // its name.
            Assert.Equal("Sales", Context.GetAccountById<IAccountValidationProjection>(2).AccountName);
            // GetAll keeps the stored keys, the record ids 1 and 2, while exposing each entry as
            // the asked projection.
            Assert.Equal(new[] { 1, 2 }, Context.GetAll<int, IAccountValidationProjection, IAccountValidationProjection>(ScopedValues.Accounts).Keys.OrderBy(k => k));
            // Default settings are looked up by setting type; the stored ExportToMaster setting
            // points at account 2.
            Assert.Equal(2, Context.GetDefaultAccountSettingByType<IDefaultAccountSettingValidationProjection>(DefaultAccountSettingType.ExportToMaster).AccountId);
        }

        [Fact]
        public void ByIdLookupsReturnNullForNoIdMissingIdOrNoDictionary()
        {
            // A null id gives null, even with no dictionary stored at all.
            Assert.Null(Context.GetCardById<ICardValidationProjection>(null));
            Context.SetGlobalValue(ScopedValues.TaxCodes, new Dictionary<int, ITaxCodeProjection>());
            // An empty dictionary gives null for an absent id.
            Assert.Null(Context.GetTaxCodeById<ITaxCodeValidationProjection>(4));
            // Explicit type arguments are required to store a null literal; the lookup then gives
            // null rather than throwing.
            Context.SetGlobalValue<ScopedValues, IDictionary<int, IPayrollCategoryProjection>>(ScopedValues.PayrollCategories, null);
            Assert.Null(Context.GetPayrollCategoryById<IPayrollCategoryValidationProjection>(4));
        }

        [Fact]
        public void ContextAndCompanyGettersReadTheExecutionContextAndScopedValues()
        {
            Db.Insert("CompanyPreference", new { RecordId = 1, IsStpRegistered = true });
            Db.Insert("Licence", new { RecordId = 1, DataFileId = 9 });
            // A bare projection instance is enough here, since only its identity is checked.
            var profile = ARLiveDynamicType<ICompanySendEmailProfileProjection>.NewInstance();
            // Client time, region, product code and read-only are set on the context itself and
            // then read back through the getters.
            Context.ClientTime = new DateTime(2024, 5, 6);
            Context.ComplianceRegion = (ComplianceRegion)2;
            Context.ProductCode = (ProductCode)3;
            Context.ReadOnly = true;
            Context.SetGlobalValue(ScopedValues.ExecutionContext, Context);
            Context.SetGlobalValue(ScopedValues.CompanyPreferences, new CompanyPreferencesQueryRepository().GetAllCompanyPreferences(Context));
            Context.SetGlobalValue(ScopedValues.Licence, new LicenceQueryRepository().GetLicence(Context));
            Context.SetGlobalValue<ScopedValues, IDictionary<int, ICompanySendEmailProfileProjection>>(ScopedValues.CompanySendEmailProfiles, new Dictionary<int, ICompanySendEmailProfileProjection> { { 4, profile } });

            Assert.Same(Context, Context.GetExecutionContext());
            Assert.Equal(new DateTime(2024, 5, 6), Context.GetClientTime());
            Assert.Equal((ComplianceRegion)2, Context.GetComplianceRegion());
            Assert.Equal((ProductCode)3, Context.GetComplianceProductCode());
            // The region lookup picks the entry of the passed dictionary keyed by the context's
            // region, here region 2.
            Assert.Equal("NZ", Context.GetComplianceRegionValidationValue(new Dictionary<ComplianceRegion, string> { { (ComplianceRegion)1, "AU" }, { (ComplianceRegion)2, "NZ" } }));
            Assert.True(Context.IsReadOnly());
            Assert.True(Context.GetCompanyPreferences().IsStpRegistered);
            Assert.Equal(9, Context.GetLicence().DataFileId);
            // Email profiles are found by dictionary key: key 4 returns the stored instance and
            // key 5 gives null.
            Assert.Same(profile, Context.GetCompanySendEmailProfileByDefaultEmailSenderId(4));
            Assert.Null(Context.GetCompanySendEmailProfileByDefaultEmailSenderId(5));
        }

        [Fact]
        public void ContextGettersFallBackWhenValuesAreMissing()
        {
            Context.SetGlobalValue(ScopedValues.ExecutionContext, Context);
            // before is taken first so that the fallback client time can be bounded by the local
            // clock on both sides.
            var before = DateTime.Now;

            Assert.InRange(Context.GetClientTime(), before, DateTime.Now);
            // The region is never set and the dictionary holds only region 1, so no value is
            // found.
            Assert.Null(Context.GetComplianceRegionValidationValue(new Dictionary<ComplianceRegion, string> { { (ComplianceRegion)1, "AU" } }));
            // An unset read-only flag reads as false. With no licence, email profiles or pay-super
            // employees stored, those getters give null, and the default forms come back empty
            // rather than null.
            Assert.False(Context.IsReadOnly());
            Assert.Null(Context.GetLicence());
            Assert.Empty(Context.GetCompanyDefaultFormProjection());
            Assert.Null(Context.GetCompanySendEmailProfileByDefaultEmailSenderId(4));
            Assert.Null(Context.GetPaySuperEmployeeProjectionById(4));
        }

        [Fact]
        public void DerivedFlagsReadCompanyPropertiesLicenceAndAllocations()
        {
            // Both properties are boolean rows fetched by name, and the one result object is
            // stored under two keys; each flag getter reads its own property from it.
            Db.Insert("CompanyProperty", new { RecordId = 1, Name = "ARLiveSTPPhase2RequestToReport", Type = PropertyType.Boolean, ValueBool = true });
            Db.Insert("CompanyProperty", new { RecordId = 2, Name = "MigrateSuperannuationGuarantee", Type = PropertyType.Boolean, ValueBool = false });
            Db.Insert("CompanyPreference", new { RecordId = 1, IsStpRegistered = true });
            Db.Insert("Licence", new { RecordId = 1, DataFileId = 9, DataFileGuid = Guid.NewGuid() });
            Db.Insert("CompanyDefaultAccount", new { RecordId = 1, SettingType = DefaultAccountSettingType.ExportToMaster, AccountId = 7 });
            Db.Insert("CompanyDefaultAccount", new { RecordId = 2, SettingType = DefaultAccountSettingType.AccountsPayablePaymentAccount, AccountId = 7 });
            var properties = new CompanyPropertyQueryRepository().GetCompanyPropertyByName(Context, new[] { "ARLiveSTPPhase2RequestToReport", "MigrateSuperannuationGuarantee" });
            // The allocation is wrapped in a Lazy, so it is built on first read; its EventIds hold
            // the sales ids that count as used.
            var sales = ARLiveDynamicType<IEventSequenceNumberAllocationProjection>.NewInstance();
            sales.EventIds = new HashSet<string> { "00000000007" };
            Context.SetGlobalValue(ScopedValues.IsStp2Registered, properties);
            Context.SetGlobalValue(ScopedValues.MigratedSuperannuationGuarantee2022, properties);
            Context.SetGlobalValue(ScopedValues.CompanyPreferences, new CompanyPreferencesQueryRepository().GetAllCompanyPreferences(Context));
            Context.SetGlobalValue(ScopedValues.Licence, new LicenceQueryRepository().GetLicence(Context));
            Context.SetGlobalValue(ScopedValues.DefaultAccounts, new DefaultAccountSettingQueryRepository().GetAllDefaultSettings(Context));
            Context.SetGlobalValue(ScopedValues.IsAutoSendingZeroPayRun, true);
            Context.SetGlobalValue(ScopedValues.AllocatedSalesEventIds, new Lazy<IEventSequenceNumberAllocationProjection>(() => sales));

            // Phase 2 reads the true property and the super-guarantee migration reads the false
            // one, while GetStpPhaseStatus hands back the stored object itself.
            Assert.True(Context.GetIsStpPhase2());
            Assert.False(Context.GetIsMigratingSuperGuarantee2022());
            Assert.Same(properties, Context.GetStpPhaseStatus());
            // Registration is true here, with the preference flag set and a licence row carrying
            // both an id and a guid.
            Assert.True(Context.GetIsStpRegistered());
            Assert.True(Context.IsAutoSendingZeroPayRun());
            // Nothing is stored for the contributions cap, and it reads as false.
            Assert.False(Context.GetIsSuperContributionsCapEnabled());
            // Default-setting checks go by account id: account 7 backs two settings, so both are
            // returned, while account 8 backs none.
            Assert.True(Context.IsDefaultAccountSetting(7));
            Assert.False(Context.IsDefaultAccountSetting(8));
            Assert.Equal(new[] { 1, 2 }, Context.GetDefaultAccountSettingsById(7).Select(s => s.Id).OrderBy(i => i));
            // Only ids in the allocation's EventIds count as used.
            Assert.True(Context.IsSalesEventIdUsed("00000000007"));
            Assert.False(Context.IsSalesEventIdUsed("00000000008"));
        }

        [Fact]
        public void StpFlagsDefaultToFalseAndRegistrationNeedsPreferenceActivatedFileAndGuid()
        {
            // Preferences are a dynamic instance so that single fields can change between
            // assertions, and the context sees each change through the same stored object.
            var preferences = ARLiveDynamicType<ICompanyPreferencesProjection>.NewInstance();
            ((dynamic)preferences).IsStpRegistered = true;
            Context.SetGlobalValue(ScopedValues.CompanyPreferences, preferences);
            // With no property values stored, phase 2, super-guarantee migration and zero pay-run
            // sending all read false, and registration is false while no licence is stored.
            Assert.False(Context.GetIsStpPhase2());
            Assert.False(Context.GetIsMigratingSuperGuarantee2022());
            Assert.False(Context.IsAutoSendingZeroPayRun());
            Assert.False(Context.GetIsStpRegistered());

            var licence = ARLiveDynamicType<ILicenceProjection>.NewInstance();
            // The licence is stored before its fields are set, so each later edit to the same
            // instance changes the next check.
            Context.SetGlobalValue(ScopedValues.Licence, licence);
            ((dynamic)licence).DataFileGuid = Guid.NewGuid();
            // A guid alone is not enough; with it in place DataFileId 127 still fails and 128
            // passes.
            Assert.False(Context.GetIsStpRegistered());
            ((dynamic)licence).DataFileId = 127;
            Assert.False(Context.GetIsStpRegistered());
            ((dynamic)licence).DataFileId = 128;
            Assert.True(Context.GetIsStpRegistered());
            ((dynamic)preferences).IsStpRegistered = false;
            // Clearing the preference flag turns registration off even with a passing licence.
            Assert.False(Context.GetIsStpRegistered());
            ((dynamic)preferences).IsStpRegistered = true;
            ((dynamic)licence).DataFileGuid = Guid.Empty;
            // With the preference and id back at passing values, both an empty guid and a null
            // guid still fail.
            Assert.False(Context.GetIsStpRegistered());
            ((dynamic)licence).DataFileGuid = null;
            Assert.False(Context.GetIsStpRegistered());
        }

        [Fact]
        public void PayrollGettersFindTemplateAccountsEmployeesAndFunds()
        {
            // Settings of these two types supply the accounts that payment methods map to.
            Db.Insert("CompanyDefaultAccount", new { RecordId = 1, SettingType = DefaultAccountSettingType.AccountsPayablePaymentAccount, AccountId = 11 });
            Db.Insert("CompanyDefaultAccount", new { RecordId = 3, SettingType = DefaultAccountSettingType.PaymentsNotLinkedToInvoices_AccountsReceivableV2, AccountId = 33 });
            Db.Insert("SuperannuationFund", new { RecordId = 7, Description = "Fund" });
            Db.Insert("EmployeePayrollDetail", new { RecordId = 2, EmployeeId = 9 });
            // The employee and template are bare dynamic instances, while the fund is read from
            // the database so it can be compared by identity.
            var employee = ARLiveDynamicType<IPaySuperEmployeeProjection>.NewInstance();
            var fund = new SuperannuationFundQueryRepository().GetById(Context, 7);
            var template = ARLiveDynamicType<IEmployeePaymentTemplate>.NewInstance();
            Context.SetGlobalValue(ScopedValues.DefaultAccounts, new DefaultAccountSettingQueryRepository().GetAllDefaultSettings(Context));
            Context.SetGlobalValue<ScopedValues, IDictionary<int, ISAPISuperannuationFund>>(ScopedValues.SuperFunds, new Dictionary<int, ISAPISuperannuationFund> { { 7, fund } });
            Context.SetGlobalValue<ScopedValues, IDictionary<int, IPaySuperEmployeeProjection>>(ScopedValues.PaySuperEmployees, new Dictionary<int, IPaySuperEmployeeProjection> { { 40, employee } });
            Context.SetGlobalValue(ScopedValues.EmployeePayrollDetailsByEmployeeId, new EmployeePayrollDetailQueryRepository().GetByEmployeeIds(Context, new[] { 9 }));
            Context.SetGlobalValue(ScopedValues.PaymentSettlementDate, new DateTime(2024, 7, 1));

            ((dynamic)template).PaymentMethod = PaymentMethodEmployee.BSB;
            // A BSB template resolves to account 11 from the AccountsPayablePaymentAccount
            // setting. AUPayID resolves to account 33 from the
            // PaymentsNotLinkedToInvoices_AccountsReceivableV2 setting, and NZBankingAccount gives
            // null.
            Assert.Equal(11, Context.GetAccountIdForEmployeePaymentTemplate(template));
            ((dynamic)template).PaymentMethod = PaymentMethodEmployee.AUPayID;
            Assert.Equal(33, Context.GetAccountIdForEmployeePaymentTemplate(template));
            ((dynamic)template).PaymentMethod = PaymentMethodEmployee.NZBankingAccount;
            Assert.Null(Context.GetAccountIdForEmployeePaymentTemplate(template));
            // Fund lookups return the stored instance, and both a missing id and a null id give
            // null.
            Assert.Same(fund, Context.GetSuperannuationFundById(7));
            Assert.Null(Context.GetSuperannuationFundById(8));
            Assert.Null(Context.GetSuperannuationFundById(null));
            // Pay-super employees are found by dictionary key 40, and key 41 gives null.
            Assert.Same(employee, Context.GetPaySuperEmployeeProjectionById(40));
            Assert.Null(Context.GetPaySuperEmployeeProjectionById(41));
            // Payroll details come back keyed by EmployeeId 9, not by the detail's record id 2.
            Assert.Equal(2, Context.GetEmployeePayrollDetailsByEmployeeId<IEmployeePayrollDetailValidationProjection>()[9].Id);
            Assert.Equal(new DateTime(2024, 7, 1), Context.GetPaymentSettlementDate());
            Context.SetGlobalValue<ScopedValues, IDictionary<DefaultAccountSettingType, IDefaultAccountSettingProjection>>(ScopedValues.DefaultAccounts, null);
            // With the default accounts replaced by null the template lookup still gives null
            // instead of throwing.
            Assert.Null(Context.GetAccountIdForEmployeePaymentTemplate(template));
        }

        [Fact]
        public void LedgerGettersReturnScopedCollectionsAndFilterBalancesAndPools()
        {
            // The balance row's record id (1) differs from its AccountId (50), so the lookup can
            // be shown to go by account.
            Db.Insert("AccountBalance", new { RecordId = 1, AccountId = 50 });
            Db.Insert("InventoryPool", new { RecordId = 1, Type = 1 });
            Db.Insert("InventoryPool", new { RecordId = 2, Type = 2 });
            Db.Insert("ProfitSplit", new { RecordId = 3, FiscalYear = 2024, LastFiscalMonth = 6 });
            Db.Insert("BusinessEvent", new { RecordId = 150, Description = "GJ150" });
            var splits = new ProfitSplitQueryRepository().GetAll(Context);
            Context.SetGlobalValue(ScopedValues.AccountBalances, new AccountBalancesQueryRepository().GetAll(Context));
            Context.SetGlobalValue(ScopedValues.InventoryPoolsType, new InventoryPoolQueryRepository().GetAll(Context));
            Context.SetGlobalValue(ScopedValues.ProfitSplits, splits);
            Context.SetGlobalValue(ScopedValues.CurrentProfitSplit, splits[3]);
            Context.SetGlobalValue<ScopedValues, DateTime?>(ScopedValues.PreviousSanfyDate, new DateTime(2024, 6, 30));
            Context.SetGlobalValue(ScopedValues.BusinessEventByEventIds, new BusinessEventQueryRepository().GetBusinessEventByEventIds(Context, new[] { 150 }));

            // Looking up 50 finds the row; looking up 1, its record id, finds nothing.
            Assert.Equal(1, Context.GetAccountBalanceByAccountId(50).Id);
            Assert.Null(Context.GetAccountBalanceByAccountId(1));
            // Pools are filtered by type, and only pool 2 has type 2.
            Assert.Equal(new[] { 2 }, Context.GetInventoryPoolsByType((InventoryPoolType)2).Select(p => p.Id));
            // The split dictionary and the current split come back as the stored objects, each
            // from its own key.
            Assert.Same(splits, Context.GetProfitSplits());
            Assert.Equal(3, Context.GetCurrentProfitSplit().Id);
            // The date is stored as a nullable DateTime and read back unchanged.
            Assert.Equal(new DateTime(2024, 6, 30), Context.GetPreviousSanfyDate());
            // The lookup is keyed by record id 150, and EventId carries the row's Description.
            Assert.Equal("GJ150", Context.GetBusinessEventByIds<IBusinessEventProjection>()[150].EventId);
        }
    }
}
