/*
 * Checks the company-level repositories, most of which read a single row. These cover preferences
 * in entity and projection forms, company settings, the licence, accounting properties, company
 * properties, default accounts, user preferences, role entitlements and send-email profiles. Tests
 * seed rows through the DatabaseTest helper and set Context.CurrentUserId where the result depends
 * on the signed-in user. They assert on how columns are grouped into terms objects, how missing or
 * extra rows are treated, and which values are derived rather than stored.
 */
using System;
using System.Linq;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Tests.Support;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Projections;
using Xunit;

namespace VALNEVIK.ARLive.QueryRepository.Tests
{
    public class CompanyTests : DatabaseTest
    {
        [Fact]
        public void GetAllCompanyPreferencesReadsTermsAndDefaultProfile()
        {
            // The customer and supplier columns of one preference row are grouped into
            // CustomerCreditTerms and SupplierCreditTerms. DefaultSendEmailProfileId 4 selects the
            // second profile, and profile 3, inserted first, shows the link is made by id.
            Db.Insert("CompanyPreference", new { RecordId = 1, ChangeCtr = new byte[] { 9 }, CustomerPaymentType = 2, CustomerNumberOfDaysForDiscount = 7, CustomerNumberOfDaysForBalanceDue = 30, CustomerDiscountForEarlyPayment = 2.5m, CustomerChargeForLatePayment = 1.5m, SupplierPaymentType = 3, SupplierNumberOfDaysForBalanceDue = 14, DefaultSendEmailProfileId = 4, IsStpRegistered = true });
            Db.Insert("CompanySendEmailProfile", new { RecordId = 3, FromName = "Other" });
            Db.Insert("CompanySendEmailProfile", new { RecordId = 4, FromName = "Accounts", SendEmailOption = 1 });

            var entity = new CompanyPreferencesEntityQueryRepository().GetAllCompanyPreferences(Context);
            var projection = new CompanyPreferencesQueryRepository().GetAllCompanyPreferences(Context);

            Assert.Equal(1, entity.Id);
            Assert.Equal(new byte[] { 9 }, entity.ChangeCtr);
            Assert.Equal(4, entity.DefaultSendEmailProfile.Id);
            Assert.Equal("Accounts", entity.DefaultSendEmailProfile.FromName);
            Assert.True(projection.IsStpRegistered);
            // Both repositories must build identical customer terms from the same row.
            foreach (var terms in new[] { entity.CustomerCreditTerms, projection.CustomerCreditTerms })
            {
                Assert.Equal(2, (int)terms.PaymentType);
                Assert.Equal(7, terms.NumberOfDaysForDiscount);
                Assert.Equal(30, terms.NumberOfDaysForBalanceDue);
                Assert.Equal(2.5m, terms.DiscountForEarlyPayment);
                Assert.Equal(1.5m, terms.ChargeForLatePayment);
            }

            Assert.Equal(3, (int)projection.SupplierCreditTerms.PaymentType);
            Assert.Equal(14, entity.SupplierCreditTerms.NumberOfDaysForBalanceDue);
            Assert.Equal("Accounts", projection.DefaultSendEmailProfile?.FromName);
        }

        [Fact]
        public void SingletonReadsFailOnEmptyTablesButAccountingPropertiesGivesNull()
        {
            // On empty tables the preference, settings and licence reads throw
            // InvalidOperationException, while accounting properties come back as null.
            Assert.Throws<InvalidOperationException>(() => new CompanyPreferencesQueryRepository().GetAllCompanyPreferences(Context));
            Assert.Throws<InvalidOperationException>(() => new CompanyPreferencesEntityQueryRepository().GetAllCompanyPreferences(Context));
            Assert.Throws<InvalidOperationException>(() => new CompanySettingsQueryRepository().GetCompanySettings(Context));
            Assert.Throws<InvalidOperationException>(() => new LicenceQueryRepository().GetLicence(Context));
            Assert.Null(new AccountingPropertiesQueryRepository().GetFirstOrDefault(Context));
        }

        [Fact]
        public void GetCompanySettingsAndLicenceReadTheSingleRow()
        {
            var guid = Guid.NewGuid();
            Db.Insert("CompanySetting", new { RecordId = 1 });
            Db.Insert("Licence", new { RecordId = 1, DataFileId = 77, DataFileGuid = guid });

            Assert.NotNull(new CompanySettingsQueryRepository().GetCompanySettings(Context));
            var licence = new LicenceQueryRepository().GetLicence(Context);
            Assert.Equal(77, licence.DataFileId);
            Assert.Equal(guid, licence.DataFileGuid);

            // A second settings row makes the read throw, so exactly one row is required.
            Db.Insert("CompanySetting", new { RecordId = 2 });
            Assert.Throws<InvalidOperationException>(() => new CompanySettingsQueryRepository().GetCompanySettings(Context));
        }

        [Fact]
        public void GetCompanyPropertyByNamePicksValueColumnByTypeAndRejectsNullNames()
        {
            var date = new DateTime(2024, 3, 1);
            // Rows 1 and 3 also fill a column that does not match their Type, so Value must come
            // from the column named by Type only. Row 7 has no Type, and row 8 is never requested.
            Db.Insert("CompanyProperty", new { RecordId = 1, Name = "I", Type = (int)PropertyType.Integer, ValueInt = 5, ValueString = "x" });
            Db.Insert("CompanyProperty", new { RecordId = 2, Name = "L", Type = (int)PropertyType.Long, ValueLong = 6L });
            Db.Insert("CompanyProperty", new { RecordId = 3, Name = "S", Type = (int)PropertyType.String, ValueString = "s", ValueInt = 1 });
            Db.Insert("CompanyProperty", new { RecordId = 4, Name = "B", Type = (int)PropertyType.Boolean, ValueBool = true });
            Db.Insert("CompanyProperty", new { RecordId = 5, Name = "D", Type = (int)PropertyType.Decimal, ValueFloat = 1.25m });
            Db.Insert("CompanyProperty", new { RecordId = 6, Name = "T", Type = (int)PropertyType.DateTime, ValueDateTime = date });
            Db.Insert("CompanyProperty", new { RecordId = 7, Name = "U", ValueInt = 8 });
            Db.Insert("CompanyProperty", new { RecordId = 8, Name = "Z", Type = (int)PropertyType.Integer, ValueInt = 9 });

            var repository = new CompanyPropertyQueryRepository();

            var properties = repository.GetCompanyPropertyByName(Context, new[] { "I", "L", "S", "B", "D", "T", "U" });

            // Results are keyed by record id, one per requested name.
            Assert.Equal(Enumerable.Range(1, 7), properties.Keys.OrderBy(k => k));
            Assert.Equal("I", properties[1].Name);
            // Each expected value traces to its row's typed column: 5, 6L, s, true, 1.25 and the
            // date. Row 7, with no Type set, yields null.
            Assert.Equal(new object[] { 5, 6L, "s", true, 1.25m, date, null }, properties.OrderBy(p => p.Key).Select(p => p.Value.Value));
            // A null name list throws ArgumentNullException, and an empty one returns an empty
            // dictionary.
            Assert.Throws<ArgumentNullException>(() => repository.GetCompanyPropertyByName(Context, null));
            Assert.Empty(repository.GetCompanyPropertyByName(Context, new string[0]));
        }

        [Fact]
        public void GetFirstOrDefaultComputesStartOfFinancialYear()
        {
            Db.Insert("AccountingProperty", new { RecordId = 1, CurrentFiscalYear = 2024, LastFiscalMonth = 6 });

            var properties = new AccountingPropertiesQueryRepository().GetFirstOrDefault(Context);

            Assert.Equal(2024, properties.CurrentFiscalYear);
            Assert.Equal(6, properties.LastFiscalMonth);
            // StartOfFinancialYear is derived rather than stored. For year 2024 ending in month 6
            // it is the first day of the month after June in 2023, which is 1 July 2023.
            Assert.Equal(new DateTime(2023, 7, 1), properties.StartOfFinancialYear);
        }

        [Fact]
        public void StartOfFinancialYearIsJanuaryWhenTheYearEndsInDecember()
        {
            Db.Insert("AccountingProperty", new { RecordId = 1, CurrentFiscalYear = 2024, LastFiscalMonth = 12 });

            // With month 12 the same rule lands on 1 January 2024, so the start stays inside
            // CurrentFiscalYear.
            Assert.Equal(new DateTime(2024, 1, 1), new AccountingPropertiesQueryRepository().GetFirstOrDefault(Context).StartOfFinancialYear);
        }

        [Fact]
        public void GetAllDefaultSettingsKeysBySettingType()
        {
            Db.Insert("CompanyDefaultAccount", new { RecordId = 1, SettingType = (int)DefaultAccountSettingType.ExportToMaster, AccountId = 40 });
            Db.Insert("CompanyDefaultAccount", new { RecordId = 2, SettingType = (int)DefaultAccountSettingType.AccountsPayablePaymentAccount });

            // Settings are keyed by SettingType, one entry per row.
            var settings = new DefaultAccountSettingQueryRepository().GetAllDefaultSettings(Context);

            Assert.Equal(2, settings.Count);
            Assert.Equal(1, settings[DefaultAccountSettingType.ExportToMaster].Id);
            Assert.Equal(40, settings[DefaultAccountSettingType.ExportToMaster].AccountId);
            // An unset AccountId stays null instead of becoming zero.
            Assert.Null(settings[DefaultAccountSettingType.AccountsPayablePaymentAccount].AccountId);
        }

        [Fact]
        public void GetCurrentUserPreferencesReadsTheUsersRowOrDefaults()
        {
            Db.Insert("UserPreference", new { RecordId = 1, UserRecordId = 5, DefaultChequeAlreadyPrinted = true });
            var repository = new UserPreferencesQueryRepository();

            // Changing CurrentUserId on the shared Context between calls selects which user's row
            // is read.
            Context.CurrentUserId = 5;
            var own = repository.GetCurrentUserPreferences(Context);
            Context.CurrentUserId = 6;
            var defaults = repository.GetCurrentUserPreferences(Context);

            Assert.Equal(1, own.Id);
            // The stored row wins even where its columns were left unset, so
            // WarnBeforeRecordingPostDatedTransactions is false here. It is true in the defaults
            // built for user 6, who has no row, and those defaults still carry that user's id.
            Assert.False(own.WarnBeforeRecordingPostDatedTransactions);
            Assert.True(own.DefaultChequeAlreadyPrinted);
            Assert.Equal(6, defaults.UserRecordId);
            Assert.True(defaults.WarnBeforeRecordingPostDatedTransactions);
            Assert.False(defaults.DefaultChequeAlreadyPrinted);
            // GetAll ignores the current user and keys rows by record id.
            Assert.Equal(5, repository.GetAll(Context)[1].UserRecordId);
        }

        [Fact]
        public void GetCurrentLoginRoleEntitlementKeepsOnlyDefinedEntitlementsOfTheUsersRoles()
        {
            // User 5 holds roles 10 and 11, while role 12 and its payroll entitlement belong to
            // user 6. Role 10 has the Sales entitlement and entitlement 99.
            Db.Insert("UserRole", new { RecordId = 1, UserId = 5, RoleId = 10 });
            Db.Insert("UserRole", new { RecordId = 2, UserId = 5, RoleId = 11 });
            Db.Insert("UserRole", new { RecordId = 3, UserId = 6, RoleId = 12 });
            Db.Insert("RoleEntitlement", new { RecordId = 1, RoleId = 10, EntitlementId = (int)SystemEntitlementId.Sales, IsReadOnly = true });
            Db.Insert("RoleEntitlement", new { RecordId = 2, RoleId = 10, EntitlementId = 99, DeltaToggle = true });
            Db.Insert("RoleEntitlement", new { RecordId = 3, RoleId = 12, EntitlementId = (int)SystemEntitlementId.Payroll, DeltaToggle = true });
            Context.CurrentUserId = 5;
            var repository = new RoleEntitlementQueryRepository();

            // Only Sales survives: role 12 is not the current user's, and entitlement 99 is
            // dropped even though its role is.
            var entitlement = Assert.Single(repository.GetCurrentLoginRoleEntitlement(Context));

            Assert.Equal(10, entitlement.RoleId);
            Assert.Equal((int)SystemEntitlementId.Sales, entitlement.EntitlementId);
            Assert.True(entitlement.IsReadOnly);
            Assert.False(entitlement.DeltaToggle);
            // GetAll returns every entitlement row with its raw values, including 99 and the
            // DeltaToggle of role 12.
            var all = repository.GetAll(Context);
            Assert.Equal(new[] { 1, 2, 3 }, all.Keys.OrderBy(k => k));
            Assert.True(all[3].DeltaToggle);
            Assert.Equal(99, all[2].EntitlementId);
        }

        [Fact]
        public void SendEmailProfileReadsMapSenderFieldsAndMatchById()
        {
            var repository = new CompanySendEmailProfileQueryRepository();
            // With no rows the general profile read is null. Once rows exist it is non-null, but
            // the default read stays null until a preference row names a default id.
            Assert.Null(repository.GetCompanySendEmailProfile(Context));
            Db.Insert("CompanySendEmailProfile", new { RecordId = 1, FromName = "Bob" });
            Db.Insert("CompanySendEmailProfile", new { RecordId = 2, ChangeCtr = new byte[] { 3 }, FromName = "Ann", ReplyToEmail = "a@x", Ccme = true, CctoEmail = "c@x", SendEmailOption = 2 });
            Assert.NotNull(repository.GetCompanySendEmailProfile(Context));
            Assert.Null(repository.GetCompanyDefaultSendEmailProfile(Context));
            Db.Insert("CompanyPreference", new { RecordId = 1, DefaultSendEmailProfileId = 2 });

            var profile = repository.GetCompanyDefaultSendEmailProfile(Context);
            Assert.Equal(2, profile.Id);
            Assert.Equal(new byte[] { 3 }, profile.ChangeCtr);
            Assert.Equal("Ann", profile.FromName);
            Assert.Equal("a@x", profile.ReplyToEmail);
            Assert.True(profile.Ccme);
            Assert.Equal("c@x", profile.CctoEmail);
            Assert.Equal(2, (int)profile.SendEmailOption);
            // Lookup by sender id matches the profile record id; id 3 has no row and gives null.
            Assert.Equal("Bob", repository.GetCompanySendEmailProfileByDefaultEmailSenderId(Context, 1).FromName);
            Assert.Null(repository.GetCompanySendEmailProfileByDefaultEmailSenderId(Context, 3));
            Assert.Equal(new[] { 1, 2 }, repository.GetCompanySendEmailProfiles(Context).Select(p => p.Id).OrderBy(i => i));
        }
    }
}
