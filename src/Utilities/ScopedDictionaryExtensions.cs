/*
 * Typed read accessors over an IScopedDictionary. Each extension method fetches the value stored
 * under one ScopedValues key and returns it as the projection, entity, list or flag type the
 * caller expects. Most are a single GetScopedValue call. Lookups by id or key go through GetById
 * and GetByKey, which use GetAll to turn a stored non-generic dictionary into a typed one and
 * cache that copy in the same context, so later calls reuse it. Several reads pass expect: false
 * with an empty-dictionary or false fallback, and the code after them treats a missing value as
 * absent. A few methods combine values, such as STP registration, which joins the licence with the
 * company preferences.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.Entities.ProfitSplit;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Enums.Payroll;
using VALNEVIK.Huxley.API.Extensions;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.API.ARLive.Projections;
using VALNEVIK.Huxley.API.Security.Licensing;
using VALNEVIK.Huxley.Services.API.Entities;
using VALNEVIK.Huxley.Services.API.Events;
using VALNEVIK.Huxley.Services.API.PayrollAU.Entities;
using VALNEVIK.Huxley.Utilities.General;

namespace VALNEVIK.ARLive.QueryRepository.Utilities
{
    /// <summary>
    /// Holds no state of its own. Everything, including the typed dictionaries that GetAll caches,
    /// lives in the IScopedDictionary passed as context, so results depend only on what that
    /// context holds when called.
    /// </summary>
    public static class ScopedDictionaryExtensions
    {
        /// <summary>
        /// IsFileActivated treats this data file id the same as 0, so a licence carrying it never
        /// counts as activated.
        /// </summary>
        private const int PreAlmondDataFileId = 127;

        #region IAccountProjection

        /// <summary>
        /// Builds a new typed dictionary from a non-generic one by copying every entry and casting
        /// each key to TKey and each value to TTarget. An entry whose value does not implement
        /// TTarget throws InvalidCastException at conversion time, not at lookup time. Keys stay
        /// unique because they come from an existing dictionary.
        /// </summary>
        private static IDictionary<TKey, TTarget> Convert<TKey, TTarget>(this IDictionary _this)
        {
            // Going through dynamic reads Key and Value by run-time binding, so this works
            // whatever concrete pair type the non-generic enumerator yields.
            return _this.Cast<dynamic>().ToDictionary(entry => (TKey)entry.Key, entry => (TTarget)entry.Value);
        }

        /// <summary>
        /// Returns the dictionary stored under key as IDictionary&lt;TKey, TProjection&gt;. If the
        /// stored object already has that exact generic type, it is returned as is. Otherwise a
        /// converted copy is built once per key and projection type, stored in the context, and
        /// returned on every later call. The TBase constraint only ties TProjection to an
        /// IProjection family; TBase is not used at run time.
        /// </summary>
        public static IDictionary<TKey, TProjection> GetAll<TKey, TBase, TProjection>(this IScopedDictionary context, ScopedValues key)
            where TProjection : TBase where TBase : class, IProjection
        {
            var all = context.GetScopedValue<ScopedValues, IDictionary>(key);
            // A missing or null entry gives null instead of an empty dictionary, and GetByKey
            // relies on that to return null.
            if (all == null) return null;
            // This fast path skips both the conversion and the cache when the stored dictionary
            // already has the requested type.
            if (all is IDictionary<TKey, TProjection> projections)
            {
                return projections;
            }
            // The cache key is the enum name followed by the type name. For example,
            // ScopedValues.Accounts read as IAccountProjection gives "AccountsIAccountProjection",
            // so each projection type gets its own cached copy of the same source.
            var contextKey = string.Format("{0}{1}", key, typeof(TProjection).Name);
            // Conversion happens only the first time. After that, the cached copy is returned and
            // later changes to the source dictionary are not reflected in it.
            if (!context.IsDefined(contextKey))
            {
                // The copy is written with SetGlobalValue and read back through GetScopedValue on
                // the next line under the same string key.
                context.SetGlobalValue(contextKey, all.Convert<TKey, TProjection>());
            }
            // Reads the cached copy back through the context rather than returning the local
            // result, so the first and later calls take the same path.
            return context.GetScopedValue<string, IDictionary<TKey, TProjection>>(contextKey);
        }

        /// <summary>
        /// Looks up one projection by key in the typed view from GetAll. It returns null in each of
        /// three cases: the key is null, nothing is stored under scopedValue, or the key is not in
        /// the dictionary.
        /// </summary>
        private static TProjection GetByKey<TKey, TBase, TProjection>(
            this IScopedDictionary context, ScopedValues scopedValue, TKey? key)
            where TKey : struct where TProjection : class, TBase where TBase : class, IProjection
        {
            // Checked first, so a null id returns without touching the context or triggering a
            // conversion.
            if (!key.HasValue) return null;

            var all = context.GetAll<TKey, TBase, TProjection>(scopedValue);
            if (all == null) return null;

            TProjection value;
            // TryGetValue avoids the KeyNotFoundException the indexer would throw for an unknown
            // id.
            return !all.TryGetValue(key.Value, out value) ? null : value;
        }

        /// <summary>
        /// Fixes the key type to int for the common id-keyed projections. For example,
        /// GetAccountById(42) looks up key 42 in the Accounts dictionary.
        /// </summary>
        private static TProjection GetById<TBase, TProjection>(
            this IScopedDictionary context, ScopedValues scopedValue, int? id)
            where TProjection : class, TBase where TBase : class, IProjection
        {
            return context.GetByKey<int, TBase, TProjection>(scopedValue, id);
        }

        public static IDictionary<int, IAccountProjection> GetAccounts(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, IAccountProjection>>(ScopedValues.Accounts);
        }

        public static IDictionary<int, IAccountBalanceProjection> GetAccountBalances(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, IAccountBalanceProjection>>(ScopedValues.AccountBalances);
        }

        /// <summary>
        /// Scans every balance linearly and matches on the projection's AccountId, not on the
        /// dictionary key, then returns the first match or null when none matches.
        /// </summary>
        public static IAccountBalanceProjection GetAccountBalanceByAccountId(this IScopedDictionary context, int accountId)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, IAccountBalanceProjection>>(ScopedValues.AccountBalances)
                .Where(a => a.Value.AccountId == accountId)
                .Select(a => a.Value)
                .FirstOrDefault();
        }

        /// <summary>
        /// TProjection can be any class implementing IAccountValidationProjection. Each distinct
        /// TProjection gets its own cached conversion of the Accounts dictionary through GetAll.
        /// </summary>
        public static TProjection GetAccountById<TProjection>(
            this IScopedDictionary context, int? id)
            where TProjection : class, IAccountValidationProjection
        {
            return context.GetById<IAccountValidationProjection, TProjection>(ScopedValues.Accounts, id);
        }

        #endregion

        #region ICardProjection

        public static IDictionary<int, ICardProjection> GetCards(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, ICardProjection>>(ScopedValues.Cards);
        }

        public static TProjection GetCardById<TProjection>(
            this IScopedDictionary context, int? id)
            where TProjection : class, ICardValidationProjection
        {
            return context.GetById<ICardValidationProjection, TProjection>(ScopedValues.Cards, id);
        }

        #endregion

        #region ISuperannuationFund

        /// <summary>
        /// Reads the SuperFunds dictionary directly instead of through GetById, so the stored
        /// object must already be IDictionary&lt;int, ISAPISuperannuationFund&gt; and no conversion
        /// is cached.
        /// </summary>
        public static ISAPISuperannuationFund GetSuperannuationFundById(this IScopedDictionary context, int? id)
        {
            if (!id.HasValue) {
                return null;
            }
            var all = context.GetScopedValue<ScopedValues, IDictionary<int, ISAPISuperannuationFund>>(ScopedValues.SuperFunds);
            ISAPISuperannuationFund superFund;
            // Returns null either when the dictionary is absent or when the id has no entry; the
            // short-circuit keeps TryGetValue from being called on null.
            if (all == null || !all.TryGetValue(id.Value, out superFund)) {
                return null;
            }
            return superFund;
        }
        #endregion

        #region ISequenceNumberProjection

        public static IDictionary<int, ISequenceNumberProjection> GetAccountIdentifierSequences(
            this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, ISequenceNumberProjection>>(
                ScopedValues.AccountSequenceNumbers);
        }

        public static IDictionary<int, ISequenceNumberProjection> GetIdentifierSequences(
            this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, ISequenceNumberProjection>>(
                ScopedValues.SequenceNumbers);
        }

        public static IDictionary<int, IAccountIdentifierSequenceNumberAllocationProjection>
            GetAllocatedAccountIdentifierSequenceNumbers(
                this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues,
                IDictionary<int, IAccountIdentifierSequenceNumberAllocationProjection>>(
                ScopedValues.AccountIdentifierSequenceNumbers);
        }

        #endregion

        #region IJobProjection

        public static IDictionary<int, IJobProjection> GetJobs(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, IJobProjection>>(ScopedValues.Jobs);
        }

        public static TProjection GetJobById<TProjection>(
            this IScopedDictionary context, int? id)
            where TProjection : class, IJobValidationProjection
        {
            return context.GetById<IJobValidationProjection, TProjection>(ScopedValues.Jobs, id);
        }
        #endregion

        #region IAggregateRoot

        /// <summary>
        /// The caller picks T. The entry under DatabaseAggregateRoot is returned as that type, so
        /// callers must ask for the type actually stored there.
        /// </summary>
        public static T GetDatabaseAggregateRoot<T>(this IScopedDictionary context) where T : class, IAggregateRoot
        {
            return context.GetScopedValue<ScopedValues, T>(ScopedValues.DatabaseAggregateRoot);
        }

        public static IEnumerable<ISAPIGeneralAccountingEvent> GetDatabaseEndOfYearAdjustment(
            this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IEnumerable<ISAPIGeneralAccountingEvent>>(
                ScopedValues.EndOfYearAdjustment);
        }

        #endregion

        #region IProfitSplit

        public static IProfitSplit GetCurrentProfitSplit(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IProfitSplit>(ScopedValues.CurrentProfitSplit);
        }

        public static IDictionary<int, IProfitSplit> GetProfitSplits(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, IProfitSplit>>(ScopedValues.ProfitSplits);
        }

        #endregion

        #region ITaxCodeProjection

        public static IDictionary<int, ITaxCodeProjection> GetTaxCodes(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, ITaxCodeProjection>>(ScopedValues.TaxCodes);
        }

        public static TProjection GetTaxCodeById<TProjection>(
            this IScopedDictionary context, int? id)
            where TProjection : class, ITaxCodeValidationProjection
        {
            return context.GetById<ITaxCodeValidationProjection, TProjection>(ScopedValues.TaxCodes, id);
        }
        #endregion

        #region IPayrollCategoryProjection

        public static IDictionary<int, IPayrollCategoryProjection> GetPayrollCategories(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, IPayrollCategoryProjection>>(ScopedValues.PayrollCategories);
        }

        public static IPayRun GetPayRun(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IPayRun>(ScopedValues.PayRun);
        }

        #endregion

        public static TProjection GetPayrollCategoryById<TProjection>(
            this IScopedDictionary context, int? id)
            where TProjection : class, IPayrollCategoryValidationProjection
        {
            return context.GetById<IPayrollCategoryValidationProjection, TProjection>(
                ScopedValues.PayrollCategories, id);
        }

        #region ICategoryProjection
        public static IDictionary<int, ICategoryProjection> GetCategories(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, ICategoryProjection>>(ScopedValues.Categories);
        }

        public static TProjection GetCategoryById<TProjection>(this IScopedDictionary context, int? id)
            where TProjection : class, ICategoryValidationProjection
        {
            return context.GetById<ICategoryValidationProjection, TProjection>(ScopedValues.Categories, id);
        }

        #endregion

        #region IDefaultAccountSettingProjection

        public static
            IDictionary<DefaultAccountSettingType, IDefaultAccountSettingProjection>
            GetDefaultAccountSettings(this IScopedDictionary context)
        {
            return context.GetScopedValue
                <ScopedValues, IDictionary<DefaultAccountSettingType, IDefaultAccountSettingProjection>>(
                    ScopedValues.DefaultAccounts);
        }

        /// <summary>
        /// The non-nullable settingType converts implicitly to a nullable value when passed to
        /// GetByKey, so the null-key branch never applies here. The result is null only when the
        /// settings dictionary or the entry is missing.
        /// </summary>
        public static TProjection GetDefaultAccountSettingByType<TProjection>(
            this IScopedDictionary context, DefaultAccountSettingType settingType)
            where TProjection : class, IDefaultAccountSettingValidationProjection
        {
            return context.GetByKey<DefaultAccountSettingType, IDefaultAccountSettingValidationProjection, TProjection>(
                ScopedValues.DefaultAccounts, settingType);
        }

        /// <summary>
        /// True when at least one default account setting references accountId, which is the
        /// negation of IsEmpty over GetDefaultAccountSettingsById.
        /// </summary>
        public static bool IsDefaultAccountSetting(this IScopedDictionary context, int accountId)
        {
            return !context.GetDefaultAccountSettingsById(accountId).IsEmpty();
        }

        /// <summary>
        /// Filters on each setting's AccountId, not on the dictionary key, so one account can match
        /// several setting types. The Where query is deferred, so every enumeration rescans the
        /// settings held at that moment.
        /// </summary>
        public static IEnumerable<IDefaultAccountSettingValidationProjection> GetDefaultAccountSettingsById(
            this IScopedDictionary context, int accountId)
        {
            return context.GetDefaultAccountSettings().Values.Where(a => a.AccountId == accountId);
        }
        #endregion

        #region ICompanyPreferencesProjection

        /// <summary>
        /// Non-generic shortcut that calls the generic overload with ICompanyPreferencesProjection.
        /// Both overloads read the same CompanyPreferences entry.
        /// </summary>
        public static ICompanyPreferencesProjection GetCompanyPreferences(this IScopedDictionary context)
        {
            return context.GetCompanyPreferences<ICompanyPreferencesProjection>();
        }

        /// <summary>
        /// Returns the CompanyPreferences entry as TProjection. GetIsStpRegistered depends on this
        /// through the non-generic overload.
        /// </summary>
        public static TProjection GetCompanyPreferences<TProjection>(this IScopedDictionary context)
            where TProjection : class, ICompanyPreferencesValidationProjection
        {
            return context.GetScopedValue<ScopedValues, TProjection>(ScopedValues.CompanyPreferences);
        }

        #endregion

        #region ICompanySettingsProjection

        public static ICompanySettingsProjection GetCompanySettings(this IScopedDictionary context)
        {
            return context.GetCompanySettings<ICompanySettingsProjection>();
        }

        public static TProjection GetCompanySettings<TProjection>(this IScopedDictionary context)
            where TProjection : class, ICompanySettingsValidationProjection
        {
            return context.GetScopedValue<ScopedValues, TProjection>(ScopedValues.CompanySettings);
        }

        #endregion

        #region IPayrollSettingsProjection

        /// <summary>
        /// This overload and the generic one below read the same PayrollSettings entry and differ
        /// only in the type the caller receives.
        /// </summary>
        public static IPayrollSettingsProjection GetPayrollSettings(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IPayrollSettingsProjection>(ScopedValues.PayrollSettings);
        }

        public static TProjection GetPayrollSettings<TProjection>(this IScopedDictionary context)
            where TProjection : class, IPayrollSettingsValidationProjection
        {
            return context.GetScopedValue<ScopedValues, TProjection>(ScopedValues.PayrollSettings);
        }

        #endregion

        #region IAccountingPropertiesProjection

        public static IAccountingPropertiesProjection GetAccountingProperties(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IAccountingPropertiesProjection>(ScopedValues.AccountingProperties);
        }

        public static TProjection GetAccountingProperties<TProjection>(this IScopedDictionary context)
            where TProjection : class, IAccountingPropertiesValidationProjection
        {
            return context.GetScopedValue<ScopedValues, TProjection>(ScopedValues.AccountingProperties);
        }

        #endregion

        #region IUserPreferencesProjection

        public static IUserPreferencesProjection GetCurrentUserPreferences(this IScopedDictionary context)
        {
            return context.GetCurrentUserPreferences<IUserPreferencesProjection>();
        }

        public static TProjection GetCurrentUserPreferences<TProjection>(this IScopedDictionary context)
            where TProjection : class, IUserPreferencesValidationProjection
        {
            return context.GetScopedValue<ScopedValues, TProjection>(ScopedValues.UserPreferences);
        }

        #endregion

        #region IEmployeePayrollDetailProjection

        public static IDictionary<int, IEmployeePayrollDetailProjection> GetEmployeePayrollDetailsByEmployeeId(
            this IScopedDictionary context)
        {
            return context.GetEmployeePayrollDetailsByEmployeeId<IEmployeePayrollDetailProjection>();
        }

        /// <summary>
        /// Unlike most dictionary getters here, this one goes through GetAll, so a stored
        /// dictionary of a different generic type is converted and cached per TProjection.
        /// </summary>
        public static IDictionary<int, TProjection> GetEmployeePayrollDetailsByEmployeeId<TProjection>(
            this IScopedDictionary context)
            where TProjection : class, IEmployeePayrollDetailValidationProjection
        {
            return context.GetAll<int, IEmployeePayrollDetailValidationProjection, TProjection>(
                ScopedValues.EmployeePayrollDetailsByEmployeeId);
        }
        #endregion

        #region IEmployeePaymentTemplate

        /// <summary>
        /// Chooses the default account setting type from the template's payment method and returns
        /// that setting's AccountId. It returns null when no default accounts are stored or when no
        /// setting of the mapped type exists. For example, a BSB template looks up
        /// AccountsPayablePaymentAccount and yields its AccountId.
        /// </summary>
        public static int? GetAccountIdForEmployeePaymentTemplate(
            this IScopedDictionary context, IEmployeePaymentTemplate template)
        {
            // This mapping is built fresh on every call. Only the three payment methods listed
            // here have an entry.
            var typeMapping = new Dictionary<PaymentMethodEmployee, DefaultAccountSettingType>()
            {
                { PaymentMethodEmployee.BSB, DefaultAccountSettingType.AccountsPayablePaymentAccount },
                { PaymentMethodEmployee.NZBankingAccount, DefaultAccountSettingType.ExportToMaster },
                {
                    PaymentMethodEmployee.AUPayID,
                    DefaultAccountSettingType.PaymentsNotLinkedToInvoices_AccountsReceivableV2
                }
            };
            // With expect: false, a missing DefaultAccounts entry comes back as null, and the
            // check below turns that into a null result.
            var accountsSetting = context.GetScopedValue<ScopedValues,
                IDictionary<DefaultAccountSettingType, IDefaultAccountSettingProjection>>(
                ScopedValues.DefaultAccounts, expect: false);
            if (accountsSetting == null)
            {
                return null;
            }

            // The indexer inside the predicate runs once per setting. A payment method missing
            // from the mapping therefore throws KeyNotFoundException as soon as there is any
            // setting to compare, but not when the settings dictionary is empty.
            var defaultAccountSettings =
                accountsSetting.FirstOrDefault(a => a.Key == typeMapping[template.PaymentMethod]);

            // FirstOrDefault on key/value pairs yields a default pair with a null Value when
            // nothing matches; checking Value is how the no-match case is detected.
            return defaultAccountSettings.Value != null ? defaultAccountSettings.Value.AccountId : null;
        }

        #endregion

        #region Compliance

        /// <summary>
        /// Uses the client time from the execution context when present, otherwise DateTime.Now,
        /// which is the local time of the machine running this code.
        /// </summary>
        public static DateTime GetClientTime(this IScopedDictionary context)
        {
            return GetExecutionContext(context).ClientTime ?? DateTime.Now;
        }

        /// <summary>
        /// Assumes the execution context, its licence and the product profile are all present,
        /// because every step is dereferenced directly.
        /// </summary>
        public static ComplianceRegion GetComplianceRegion(this IScopedDictionary context)
        {
            return GetExecutionContext(context).Licence.ProductProfile.ComplianceRegion;
        }

        public static ProductCode GetComplianceProductCode(this IScopedDictionary context)
        {
            return GetExecutionContext(context).Licence.ProductProfile.ProductCode;
        }

        /// <summary>
        /// Returns validation for user input specific to ComplianceRegion to be validate.
        /// </summary>
        /// <typeparam name="T">The expected compliance type.</typeparam>
        /// <param name="context">The scoped dictionary.</param>
        /// <param name="expects">
        /// A specific validation value for every ComplianceRegion that has different
        /// validation rules compared to the other ComplianceRegions.
        /// </param>
        /// <returns>The validation value corresponding to the current ComplianceRegion.</returns>
        public static T GetComplianceRegionValidationValue<T>(
             this IScopedDictionary context, IDictionary<ComplianceRegion, T> expects)
        {
            // When the current region has no entry, TryGetValue leaves default(T). For example,
            // expects holding only one region's int rule makes every other region get 0, or null
            // for reference types, so callers list only the regions that differ.
            T value;
            expects.TryGetValue(context.GetExecutionContext().Licence.ProductProfile.ComplianceRegion, out value);
            return value;
        }

        /// <summary>
        /// Read-only status comes from the licence inside the execution context, not from a
        /// separate scoped entry.
        /// </summary>
        public static bool IsReadOnly(this IScopedDictionary context)
        {
            return GetExecutionContext(context).Licence.ReadOnlyStatus.IsReadOnly();
        }

        /// <summary>
        /// Shared by the compliance helpers above, which all derive their answers from this one
        /// entry.
        /// </summary>
        public static IExecutionContext GetExecutionContext(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IExecutionContext>(ScopedValues.ExecutionContext);
        }

        #endregion

        #region IItemProjection

        public static IDictionary<int, IItemProjection> GetItems(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, IItemProjection>>(ScopedValues.Items);
        }

        #endregion

        #region IInventoryItemProjection

        public static IDictionary<int, IInventoryItemProjection> GetInventoryItems(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, IInventoryItemProjection>>(ScopedValues.InventoryItems);
        }

        #endregion

        #region IInventoryPool

        public static IDictionary<int, ISAPIInventoryPool> GetInventoryPools(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, ISAPIInventoryPool>>(ScopedValues.InventoryPools);
        }

        /// <summary>
        /// Reads the InventoryPoolsType entry, not InventoryPools. The Where filter is deferred and
        /// runs against the stored values each time the result is enumerated.
        /// </summary>
        public static IEnumerable<IInventoryPoolProjection> GetInventoryPoolsByType(this IScopedDictionary context, InventoryPoolType poolType)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, IInventoryPoolProjection>>(ScopedValues.InventoryPoolsType).Values.Where(a=>a.PoolType==poolType);
        }

        #endregion

        /// <summary>
        /// Returns a value type, so what comes back when the entry is missing depends on
        /// GetScopedValue rather than on any null check here.
        /// </summary>
        public static DateTime GetPaymentSettlementDate(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, DateTime>(ScopedValues.PaymentSettlementDate);
        }

        public static IDictionary<int, IEmployeePayrollDetailProjection> GetEmployeePayrollDetails(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, IEmployeePayrollDetailProjection>>(ScopedValues.EmployeePayrollDetail);
        }

        public static IList<IEmployeePayEvent> GetEmployeePayEvents(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IList<IEmployeePayEvent>>(ScopedValues.EmployeePayEvents);
        }

        #region ISATPCustomListValue

        public static IDictionary<int, ICustomListValueProjection> GetCustomListValues(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, ICustomListValueProjection>>(ScopedValues.CustomListValue);
        }

        #endregion

        #region IEmployeeTagMappingProjection

        public static IDictionary<int, IEmployeeTagMappingProjection> GetEmployeeTagMappings(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, IEmployeeTagMappingProjection>>(ScopedValues.EmployeeTagMapping);
        }

        #endregion

        #region IEmploymentClassification

        public static IDictionary<int, IEmploymentClassificationProjection> GetEmploymentClassifications(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, IEmploymentClassificationProjection>>(ScopedValues.EmploymentClassifications);
        }

        public static IList<IEmployeePayrollCategoryRegistersProjection> GetEmployeePayrollCategoryRegisters(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IList<IEmployeePayrollCategoryRegistersProjection>>(ScopedValues.EmployeePayrollCategoryRegisters);
        }

        /// <summary>
        /// True only when the STP-phase-2 company property exists and its value is true. The lookup
        /// matches by property name, using the enum description as the name.
        /// </summary>
        public static bool GetIsStpPhase2(this IScopedDictionary context)
        {
            // The empty-dictionary fallback lets the next line read Values without a null check
            // when the entry is absent.
            var contextValue = context.GetScopedValue<ScopedValues, IDictionary<int, ICompanyPropertyProjection>>(
                                ScopedValues.IsStp2Registered, expect: false, fallback: new Dictionary<int, ICompanyPropertyProjection>());
            // Compares names by exact string equality with the enum description, so a property
            // stored under any other spelling or casing is not found.
            var item = contextValue.Values.FirstOrDefault(p => p.Name == KnownCompanyProperty.ARLiveSTPPhase2RequestToReport.GetEnumDescription());
            //Field will not exist pre ISAPI3.15, if this is not AR request the default will be false
            if (item == null)
            {
                return false;
            }

            // Casts the stored value to bool directly, so the property's value must hold a
            // boolean.
            return (bool)item.Value;
        }
        #endregion

        public static IDictionary<int, ITaxTableProjection> GetTaxTables(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, ITaxTableProjection>>(ScopedValues.TaxTable);
        }

        public static IPayRunDocumentProjection GetPayRunDocument(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IPayRunDocumentProjection>(ScopedValues.PayRunDocument);
        }

        public static IDictionary<int, ITaxTableDataProjection> GetTaxTablesData(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, ITaxTableDataProjection>>(ScopedValues.TaxTableData);
        }

        #region IPaySuperSummary

        /// <summary>
        /// Despite the name, this returns one projection by id from the PaySuperSummary dictionary
        /// through GetById, not a collection. A null id returns null.
        /// </summary>
        public static TProjection GetSuperSummariesByLineId<TProjection>(
            this IScopedDictionary context, int? id)
            where TProjection : class, IPaySuperSummaryProjection
        {
            return context.GetById<IPaySuperSummaryProjection, TProjection>(ScopedValues.PaySuperSummary, id);
        }

        #endregion

        /// <summary>
        /// Reading Value on the stored Lazy triggers its construction on first use, and later
        /// checks reuse the same allocation projection. True when eventId is in its EventIds.
        /// </summary>
        public static bool IsSalesEventIdUsed(this IScopedDictionary context, string eventId)
        {
            return
                context.GetScopedValue<ScopedValues, Lazy<IEventSequenceNumberAllocationProjection>>(
                    ScopedValues.AllocatedSalesEventIds).Value.EventIds.Contains(eventId);
        }

        /// <summary>
        /// Same pattern as the sales check but reads the purchase entry, so sales and purchase
        /// event ids are tracked separately.
        /// </summary>
        public static bool IsPurchasesEventIdUsed(this IScopedDictionary context, string eventId)
        {
            return
               context.GetScopedValue<ScopedValues, Lazy<IEventSequenceNumberAllocationProjection>>(
                   ScopedValues.AllocatedPurchaseEventIds).Value.EventIds.Contains(eventId);
        }

        #region  IEmployeePayrollDetailsEntitlementAccrualProjection

        public static IDictionary<int, IEmployeePayrollDetailsEntitlementAccrualProjection> GetEmployeePayrollDetailsEntitlementAccrual(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, IEmployeePayrollDetailsEntitlementAccrualProjection>>(ScopedValues.EmployeePayrollDetailsEntitlementAccrual);
        }

        #endregion
        public static IDictionary<int, ILinkedPayrollCategoryMapProjection> GetLinkedIPayrollCategoryMap(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, ILinkedPayrollCategoryMapProjection>>(ScopedValues.LinkedIPayrollCategoryMap);
        }

        /// <summary>
        /// The empty-dictionary fallback means callers such as GetPaySuperEmployeeProjectionById
        /// can index the result without a null check.
        /// </summary>
        public static IDictionary<int, IPaySuperEmployeeProjection> GetPaySuperEmployeeProjection(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, IPaySuperEmployeeProjection>>(
                ScopedValues.PaySuperEmployees, expect: false, fallback: new Dictionary<int, IPaySuperEmployeeProjection>());
        }

        /// <summary>
        /// Keyed by employee payment event line id. It returns null for an unknown id instead of
        /// letting the indexer throw.
        /// </summary>
        public static IPaySuperEmployeeProjection GetPaySuperEmployeeProjectionById(this IScopedDictionary context, int employeePaymentEventLineId)
        {
            var employees = GetPaySuperEmployeeProjection(context);

            // ContainsKey and then the indexer perform two lookups; TryGetValue would give the
            // same result in one.
            if (employees.ContainsKey(employeePaymentEventLineId))
            {
                return employees[employeePaymentEventLineId];
            }

            return null;
        }

        public static IList<IAccountRegisterProjection> GetAccountRegisters(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IList<IAccountRegisterProjection>>(ScopedValues.AccountRegisters);
        }

        public static IList<IAccountRegisterProjection> GetAccountRegistersOfAccount(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IList<IAccountRegisterProjection>>(ScopedValues.AccountsRegistersOfAccount);
        }

        public static IEnumerable<ISAPIGeneralAccountingEvent> GetSanfySystemTransactions(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IEnumerable<ISAPIGeneralAccountingEvent>>(
                ScopedValues.SanfySystemTransactions);
        }

        /// <summary>
        /// Nullable, so a stored null means no previous date; callers must handle that case.
        /// </summary>
        public static DateTime? GetPreviousSanfyDate(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, DateTime?>(ScopedValues.PreviousSanfyDate);
        }

        #region ICompanyDefaultForm

        /// <summary>
        /// Falls back to an empty dictionary when the entry is absent, so callers can enumerate or
        /// look up directly.
        /// </summary>
        public static IDictionary<int, ICompanyDefaultFormProjection> GetCompanyDefaultFormProjection(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, ICompanyDefaultFormProjection>>(
                ScopedValues.CompanyDefaultForm, expect: false, fallback: new Dictionary<int, ICompanyDefaultFormProjection>());
        }

        #endregion

        #region ICompanySendEmailProfile

        /// <summary>
        /// Returns null when no profile is stored under defaultEmailSenderId. Because the source
        /// falls back to an empty dictionary, a missing entry also yields null here instead of an
        /// exception.
        /// </summary>
        public static ICompanySendEmailProfileProjection GetCompanySendEmailProfileByDefaultEmailSenderId(this IScopedDictionary context, int defaultEmailSenderId)
        {
            var companySendEmailProfiles = GetCompanySendEmailProfileProjection(context);
            if (!companySendEmailProfiles.ContainsKey(defaultEmailSenderId)) { return null; }

            return companySendEmailProfiles[defaultEmailSenderId];
        }
        public static IDictionary<int, ICompanySendEmailProfileProjection> GetCompanySendEmailProfileProjection(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, ICompanySendEmailProfileProjection>>(
                ScopedValues.CompanySendEmailProfiles, expect: false, fallback: new Dictionary<int, ICompanySendEmailProfileProjection>());
        }

        #endregion

        #region PaymentRequest

        public static IPaymentSummaryCompanyDetailsProjection GetPaymentSummaryCompanyDetailsProjection(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IPaymentSummaryCompanyDetailsProjection>(
                ScopedValues.PaymentSummaryCompanyDetails);
        }

        public static IPaymentSummaryCompanyContactDetailsProjection GetPaymentSummaryCompanyContactDetailsProjection(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IPaymentSummaryCompanyContactDetailsProjection>(
                ScopedValues.PaymentSummaryCompanyContactDetails);
        }

        #endregion

        public static IList<IRoleEntitlementProjection> GetCurrentLoginRoleEntitlement(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IList<IRoleEntitlementProjection>>(
                ScopedValues.CurrentLoginRoleEntitlement);
        }

        #region Super Guarantee migration

        /// <summary>
        /// Same lookup shape as GetIsStpPhase2 but against the MigratedSuperannuationGuarantee2022
        /// entry and a different property name. False when the property is absent, otherwise its
        /// boolean value.
        /// </summary>
        public static bool GetIsMigratingSuperGuarantee2022(this IScopedDictionary context)
        {
            // The empty-dictionary fallback makes the Values read on the next line work when
            // nothing is stored.
            var contextValue = context.GetScopedValue<ScopedValues, IDictionary<int, ICompanyPropertyProjection>>(
                                ScopedValues.MigratedSuperannuationGuarantee2022, expect: false,
                                fallback: new Dictionary<int, ICompanyPropertyProjection>());
            var item = contextValue.Values.FirstOrDefault(p =>
                p.Name == KnownCompanyProperty.MigrateSuperannuationGuarantee.GetEnumDescription());
            //Field will not exist pre ISAPI3.15, if this is not AR request the default will be false
            if (item == null)
            {
                return false;
            }

            return (bool)item.Value;
        }

        #endregion
        #region IsStpRegistered

        /// <summary>
        /// Reads the same IsStp2Registered entry that GetIsStpPhase2 searches, returning the raw
        /// property dictionary, or an empty one when the entry is absent.
        /// </summary>
        public static IDictionary<int, ICompanyPropertyProjection> GetStpPhaseStatus(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, ICompanyPropertyProjection>>(
                ScopedValues.IsStp2Registered, expect: false,
                fallback: new Dictionary<int, ICompanyPropertyProjection>());
        }

        /// <summary>
        /// The second argument false is passed positionally. GetIsStpRegistered treats a null
        /// result as not registered.
        /// </summary>
        public static ILicenceProjection GetLicence(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, ILicenceProjection>(ScopedValues.Licence, false);
        }

        /// <summary>
        /// Requires all of these: a licence, company preferences marked as STP registered, an
        /// activated data file, and a data file GUID that is present and not Guid.Empty. For
        /// example, DataFileId 5 with a non-empty GUID returns true, while DataFileId 0 returns
        /// false whatever the preferences say.
        /// </summary>
        public static bool GetIsStpRegistered(this IScopedDictionary context)
        {
            var licence = context.GetLicence();
            var companyPreferences = context.GetCompanyPreferences();

            // Missing licence or preferences count as not registered, not as an error.
            if (licence == null || companyPreferences == null)
            {
                return false;
            }

            if (companyPreferences != null
                && companyPreferences.IsStpRegistered
                && licence.IsFileActivated())
            {
                // A GUID without a value falls through to false even when every other condition
                // holds.
                if (licence.DataFileGuid.HasValue)
                {
                    return licence.DataFileGuid.Value != Guid.Empty;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false for DataFileId 0 and for PreAlmondDataFileId; every other id counts as
        /// activated.
        /// </summary>
        private static bool IsFileActivated(this ILicenceProjection licence)
        {
            return licence.DataFileId != 0 && licence.DataFileId != PreAlmondDataFileId;
        }

        #endregion

        #region IsAutoSendingZeroPayRun

        /// <summary>
        /// Defaults to false when the flag is not stored, so auto-sending a zero pay run applies
        /// only when it is set explicitly.
        /// </summary>
        public static bool IsAutoSendingZeroPayRun(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, bool>(ScopedValues.IsAutoSendingZeroPayRun,
                expect: false, fallback: false);
        }

        #endregion

        #region IsSuperContributionsCapEnabled value

        /// <summary>
        /// Same pattern as the flag above: an absent entry reads as false.
        /// </summary>
        public static bool GetIsSuperContributionsCapEnabled(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, bool>(ScopedValues.IsSuperContributionsCapEnabled,
                expect: false, fallback: false);
        }
        #endregion

        #region ScheduleProjection

        /// <summary>
        /// Each key maps to a sequence of schedules rather than a single projection, so one key can
        /// carry several schedules.
        /// </summary>
        public static IDictionary<int, IEnumerable<IScheduleProjection>> GetScheduleDictionary(this IScopedDictionary context)
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, IEnumerable<IScheduleProjection>>>(ScopedValues.Schedules);
        }

        #endregion

        public static IEnumerable<ISAPIBankFeedJournalLine> GetAllBankFeedJournalLinesAndRelatedTables(
            this IScopedDictionary context)
        {
            return
                context
                    .GetScopedValue
                    <ScopedValues, IEnumerable<ISAPIBankFeedJournalLine>>(
                        ScopedValues.BankFeedJournalLinesAndRelatedTables);
        }

        /// <summary>
        /// The caller picks the event type T. The stored dictionary must already be
        /// IDictionary&lt;int, T&gt;, because this reads it directly instead of converting through
        /// GetAll.
        /// </summary>
        public static IDictionary<int, T> GetBusinessEventByIds<T>(
            this IScopedDictionary context)
            where T : class, IBusinessEventBase
        {
            return context.GetScopedValue<ScopedValues, IDictionary<int, T>>(
                ScopedValues.BusinessEventByEventIds);
        }
    }
}
