-- Tables of the company file that the query library reads: one per domain entity, one column per persisted field.

CREATE TABLE Account (
    RecordId integer PRIMARY KEY,
    AcctType smallint NOT NULL,
    Identifier text,
    ParentPtr integer NOT NULL,
    AccountName text,
    ConversionOpeningBalance numeric NOT NULL,
    ConversionOpeningBalanceForeign numeric NOT NULL,
    ForeignCurrencyId integer,
    AccountNumber integer NOT NULL
);

CREATE TABLE AccountBalance (
    RecordId integer PRIMARY KEY,
    AccountId integer NOT NULL,
    CurrentBalance numeric NOT NULL,
    CurrentBalanceForeign numeric NOT NULL
);

CREATE TABLE AccountBalanceForeign (
    RecordId integer PRIMARY KEY,
    AccountId integer NOT NULL,
    CurrencyId integer NOT NULL
);

CREATE TABLE AccountBankDetail (
    RecordId integer PRIMARY KEY,
    AccountId integer NOT NULL,
    BankingDetailsId integer NOT NULL
);

CREATE TABLE AccountBudget (
    RecordId integer PRIMARY KEY,
    AccountId integer NOT NULL,
    Amount numeric NOT NULL
);

CREATE TABLE AccountRegister (
    RecordId integer PRIMARY KEY,
    AccountId integer NOT NULL,
    Year integer NOT NULL,
    Month integer NOT NULL,
    Activity numeric NOT NULL,
    Activity13Period numeric NOT NULL,
    Adjustment numeric NOT NULL,
    Adjustment13Period numeric NOT NULL
);

CREATE TABLE AccountingProperty (
    RecordId integer PRIMARY KEY,
    CurrentFiscalYear integer NOT NULL,
    LastFiscalMonth integer NOT NULL
);

CREATE TABLE Action (
    RecordId integer PRIMARY KEY,
    EventTemplateId integer,
    Type integer NOT NULL
);

CREATE TABLE Activity (
    RecordId integer PRIMARY KEY,
    IncomeAccountId integer NOT NULL
);

CREATE TABLE ActivitySlip (
    RecordId integer PRIMARY KEY,
    Date timestamp NOT NULL,
    HourlySalaryPayrollCategoryId integer,
    PaidToEmployeeAmount numeric NOT NULL
);

CREATE TABLE Address (
    RecordId integer PRIMARY KEY
);

CREATE TABLE BankFeedAccount (
    RecordId integer PRIMARY KEY,
    AccountId integer NOT NULL
);

CREATE TABLE BankFeedJournalLine (
    RecordId integer PRIMARY KEY,
    BankFeedTransactionId integer NOT NULL,
    JournalLineId integer NOT NULL
);

CREATE TABLE BankFeedRuleAccount (
    RecordId integer PRIMARY KEY,
    AccountId integer NOT NULL
);

CREATE TABLE BankFeedRuleAllocation (
    RecordId integer PRIMARY KEY,
    AccountId integer NOT NULL
);

CREATE TABLE BankFeedTransaction (
    RecordId integer PRIMARY KEY,
    Date timestamp NOT NULL
);

CREATE TABLE BankingDetail (
    RecordId integer PRIMARY KEY
);

CREATE TABLE BusinessEvent (
    RecordId integer PRIMARY KEY,
    Type integer NOT NULL,
    AccountId integer,
    CardId integer,
    Description text,
    Memo text,
    ReferenceForCard text,
    IsSystem boolean NOT NULL,
    DateOccurred timestamp NOT NULL,
    CachedAmount numeric,
    CachedTaxAmount numeric,
    AppliedAmount numeric,
    AllocatedAmount numeric,
    Uid uuid,
    LifecycleUid uuid,
    ReversalBusinessEventId integer,
    ConnectedBusinessEventId integer NOT NULL,
    PayPeriodStart timestamp NOT NULL,
    PayPeriodEnd timestamp NOT NULL,
    BfcreationRuleId integer,
    ChangeCtr bytea,
    EtpReason integer,
    Comment text
);

CREATE TABLE BusinessEventLine (
    RecordId integer PRIMARY KEY,
    ParentBusinessEventId integer NOT NULL,
    AccountId integer,
    OriginalEventId integer NOT NULL,
    PurchaseEventId integer NOT NULL,
    SaleEventId integer NOT NULL,
    Type integer NOT NULL,
    TaxTransactionId integer,
    LineNumber integer NOT NULL,
    Amount numeric,
    SuperannuationFundId integer,
    EmployeePaymentBusinessEventId integer,
    EmployeePaymentEventLineId integer
);

CREATE TABLE BusinessEventLineTemplate (
    RecordId integer PRIMARY KEY,
    BusinessEventTemplateId integer NOT NULL,
    AccountId integer NOT NULL
);

CREATE TABLE BusinessEventTemplate (
    RecordId integer PRIMARY KEY,
    Type integer NOT NULL,
    AccountId integer NOT NULL
);

CREATE TABLE Card (
    RecordId integer PRIMARY KEY,
    CardType integer NOT NULL,
    IsIndividual boolean NOT NULL,
    Name text,
    Name2 text,
    CompanyName text,
    IsVisible boolean NOT NULL,
    CardIdentifier text
);

CREATE TABLE CardAddress (
    RecordId integer PRIMARY KEY,
    CardId integer NOT NULL,
    AddressIndex integer NOT NULL,
    AddressId integer NOT NULL
);

CREATE TABLE CardBalanceForeign (
    RecordId integer PRIMARY KEY,
    CardId integer NOT NULL,
    CurrencyId integer NOT NULL
);

CREATE TABLE CardCustomFieldValue (
    RecordId integer PRIMARY KEY,
    CardId integer NOT NULL
);

CREATE TABLE CardCustomListValue (
    RecordId integer PRIMARY KEY,
    CardRecordId integer NOT NULL,
    CustomListValueId integer NOT NULL
);

CREATE TABLE CardRegister (
    RecordId integer PRIMARY KEY,
    CardId integer NOT NULL,
    Year integer NOT NULL,
    Month integer NOT NULL
);

CREATE TABLE CardTagMapping (
    RecordId integer PRIMARY KEY,
    CardId integer NOT NULL,
    TagId integer NOT NULL
);

CREATE TABLE Category (
    RecordId integer PRIMARY KEY,
    CategoryNumber text,
    IsInactive boolean
);

CREATE TABLE CompanyDefaultAccount (
    RecordId integer PRIMARY KEY,
    SettingType integer NOT NULL,
    AccountId integer
);

CREATE TABLE CompanyDefaultForm (
    RecordId integer PRIMARY KEY,
    FormType integer NOT NULL
);

CREATE TABLE CompanyPreference (
    RecordId integer PRIMARY KEY,
    ChangeCtr bytea,
    CustomerPaymentType integer NOT NULL,
    SupplierPaymentType integer NOT NULL,
    CustomerNumberOfDaysForDiscount integer NOT NULL,
    CustomerNumberOfDaysForBalanceDue integer NOT NULL,
    CustomerDiscountForEarlyPayment numeric NOT NULL,
    CustomerChargeForLatePayment numeric NOT NULL,
    SupplierNumberOfDaysForDiscount integer NOT NULL,
    SupplierNumberOfDaysForBalanceDue integer NOT NULL,
    SupplierDiscountForEarlyPayment numeric NOT NULL,
    SupplierChargeForLatePayment numeric NOT NULL,
    DefaultSendEmailProfileId integer NOT NULL,
    IsStpRegistered boolean NOT NULL
);

CREATE TABLE CompanyProperty (
    RecordId integer PRIMARY KEY,
    Name text,
    Type integer NOT NULL,
    ValueInt integer,
    ValueLong bigint,
    ValueString text,
    ValueBool boolean,
    ValueFloat numeric,
    ValueDateTime timestamp
);

CREATE TABLE CompanySendEmailProfile (
    RecordId integer PRIMARY KEY,
    ChangeCtr bytea,
    FromName text,
    ReplyToEmail text,
    Ccme boolean NOT NULL,
    CctoEmail text,
    SendEmailOption integer NOT NULL
);

CREATE TABLE CompanySetting (
    RecordId integer PRIMARY KEY
);

CREATE TABLE ConsolidatedTaxCode (
    RecordId integer PRIMARY KEY,
    TaxCodeOwnerRecordId integer NOT NULL,
    TaxCodeElementRecordId integer
);

CREATE TABLE ContactLog (
    RecordId integer PRIMARY KEY,
    CardId integer NOT NULL
);

CREATE TABLE Currency (
    RecordId integer PRIMARY KEY
);

CREATE TABLE CustomForm (
    RecordId integer PRIMARY KEY,
    FormName text,
    FormData bytea,
    FormCategory integer NOT NULL
);

CREATE TABLE CustomList (
    RecordId integer PRIMARY KEY,
    ListIndex integer NOT NULL
);

CREATE TABLE CustomListValue (
    RecordId integer PRIMARY KEY,
    CustomListId integer NOT NULL
);

CREATE TABLE CustomerSellingDetail (
    RecordId integer PRIMARY KEY,
    IncomeAccountId integer NOT NULL
);

CREATE TABLE EmployeePayAllocation (
    RecordId integer PRIMARY KEY,
    CardId integer NOT NULL,
    AllocationIndex integer NOT NULL,
    BankingDetailsId integer NOT NULL
);

CREATE TABLE EmployeePayEvent (
    RecordId integer PRIMARY KEY,
    PayrunId uuid NOT NULL,
    CreationDate timestamp NOT NULL,
    EmployeePaymentEventId integer NOT NULL
);

CREATE TABLE EmployeePaymentEventLine (
    RecordId integer PRIMARY KEY,
    EmployeePaymentEventId integer NOT NULL,
    Type integer NOT NULL,
    Amount numeric,
    AccountId integer,
    Hours numeric,
    PayrollCategoryId integer NOT NULL,
    IsLiabilityPaid boolean
);

CREATE TABLE EmployeePayrollCategoryRegister (
    RecordId integer PRIMARY KEY,
    EmployeePayrollCategoryRegistersId integer NOT NULL,
    Activity numeric NOT NULL,
    Adjustment numeric NOT NULL
);

CREATE TABLE EmployeePayrollCategoryRegisters (
    RecordId integer PRIMARY KEY,
    EmployeePayrollDetailsId integer NOT NULL,
    PayrollCategoryId integer NOT NULL,
    Year integer NOT NULL
);

CREATE TABLE EmployeePayrollDetail (
    RecordId integer PRIMARY KEY,
    EmployeeId integer NOT NULL,
    WagesExpenseAccountId integer NOT NULL,
    EmploymentBasis integer NOT NULL,
    TerminationDetailsId integer,
    SuperannuationFundId integer,
    Gender integer NOT NULL,
    DateOfBirth timestamp,
    TaxFileNumber text,
    SuperannuationFundMembershipNumber text,
    IncomeStream integer,
    OriginCountry text,
    PayFrequency integer NOT NULL
);

CREATE TABLE EmployeePayrollDetailsEntitlementAccrual (
    RecordId integer PRIMARY KEY,
    EmployeePayrollDetailsId integer NOT NULL,
    EntitlementPayrollCategoryId integer NOT NULL,
    PayrollYear integer NOT NULL,
    CarryOver numeric NOT NULL
);

CREATE TABLE EmployeePayrollDetailsLine (
    RecordId integer PRIMARY KEY,
    EmployeePayrollDetailsId integer NOT NULL,
    PayrollCategoryId integer NOT NULL,
    Type integer NOT NULL
);

CREATE TABLE EmployeeTerminationDetail (
    RecordId integer PRIMARY KEY
);

CREATE TABLE EmploymentClassification (
    RecordId integer PRIMARY KEY
);

CREATE TABLE EventProperty (
    RecordId integer PRIMARY KEY,
    BusinessEventId integer NOT NULL
);

CREATE TABLE ExemptPayrollCategoryMap (
    RecordId integer PRIMARY KEY,
    SourcePayrollCategoryId integer NOT NULL,
    ExemptPayrollCategoryId integer NOT NULL
);

CREATE TABLE FormPaymentSetting (
    RecordId integer PRIMARY KEY
);

CREATE TABLE IdentifierSequence (
    RecordId integer PRIMARY KEY,
    Type integer NOT NULL,
    EventType integer NOT NULL,
    AccountId integer NOT NULL,
    FormatSpecifier text,
    Prefix text,
    SequenceNumberId integer NOT NULL
);

CREATE TABLE InventoryPool (
    RecordId integer PRIMARY KEY,
    ItemId integer NOT NULL,
    Type integer NOT NULL,
    LocationId integer,
    ActualCost numeric,
    ChangeCtr bytea,
    IsClosed boolean NOT NULL,
    Quantity numeric NOT NULL
);

CREATE TABLE Item (
    RecordId integer PRIMARY KEY,
    ExpenseAccountId integer NOT NULL,
    CostOfSalesAccountId integer NOT NULL,
    IncomeAccountId integer NOT NULL,
    AssetAccountId integer NOT NULL,
    IsInactive boolean NOT NULL
);

CREATE TABLE ItemRegister (
    RecordId integer PRIMARY KEY
);

CREATE TABLE Job (
    RecordId integer PRIMARY KEY
);

CREATE TABLE JobBalance (
    RecordId integer PRIMARY KEY,
    JobId integer NOT NULL,
    AccountId integer NOT NULL
);

CREATE TABLE JobBudget (
    RecordId integer PRIMARY KEY,
    AccountId integer NOT NULL
);

CREATE TABLE JobCache (
    RecordId integer PRIMARY KEY,
    JobId integer NOT NULL
);

CREATE TABLE JobRegister (
    RecordId integer PRIMARY KEY,
    JobId integer NOT NULL,
    AccountId integer NOT NULL,
    Year integer NOT NULL,
    Month integer NOT NULL
);

CREATE TABLE JournalLine (
    RecordId integer PRIMARY KEY,
    JournalTransactionId integer NOT NULL,
    AccountRecordId integer NOT NULL,
    ReconciledDate timestamp
);

CREATE TABLE JournalTransaction (
    RecordId integer PRIMARY KEY,
    BusinessEventId integer NOT NULL,
    DateOccurred timestamp NOT NULL
);

CREATE TABLE Licence (
    RecordId integer PRIMARY KEY,
    DataFileId integer NOT NULL,
    DataFileGuid uuid
);

CREATE TABLE LinkedDocument (
    RecordId integer PRIMARY KEY,
    BusinessEventLifecycleUid uuid,
    DocumentId uuid NOT NULL,
    LastModified timestamp NOT NULL
);

CREATE TABLE LinkedPayrollCategoryMap (
    RecordId integer PRIMARY KEY,
    ParentPayrollCategoryId integer NOT NULL,
    LinkedHourlyWagesPayrollCategoryId integer NOT NULL
);

CREATE TABLE LiveCardRegistration (
    RecordId integer PRIMARY KEY,
    CardId integer NOT NULL,
    ChangeCtr bytea,
    RegistrationId uuid,
    CardInfoHash text
);

CREATE TABLE Location (
    RecordId integer PRIMARY KEY,
    IsPrimary boolean NOT NULL
);

CREATE TABLE PayRunDocument (
    RecordId integer PRIMARY KEY
);

CREATE TABLE PaymentMethod (
    RecordId integer PRIMARY KEY
);

CREATE TABLE PaymentSummaryCompanyContactDetail (
    RecordId integer PRIMARY KEY
);

CREATE TABLE PaymentSummaryCompanyDetail (
    RecordId integer PRIMARY KEY
);

CREATE TABLE PayrollCategory (
    RecordId integer PRIMARY KEY,
    Type integer NOT NULL,
    AccountId integer NOT NULL,
    ExpenseAccountId integer NOT NULL,
    ContributionBasis integer,
    WageType integer,
    IsSystem boolean NOT NULL,
    GroupCalculatorKey text,
    CalculationBasis integer,
    CalculationBasisPayrollCategoryId integer,
    LimitPayrollCategoryId integer
);

CREATE TABLE PayrollSetting (
    RecordId integer PRIMARY KEY,
    CurrentYear integer NOT NULL
);

CREATE TABLE ProfitSplit (
    RecordId integer PRIMARY KEY,
    FiscalYear integer NOT NULL,
    LastFiscalMonth integer NOT NULL
);

CREATE TABLE ProfitSplitAllocation (
    RecordId integer PRIMARY KEY,
    ProfitSplitId integer NOT NULL,
    LineNumber integer NOT NULL,
    RetainedEarningsAccountRecordId integer NOT NULL,
    CurrentEarningsAccountRecordId integer NOT NULL
);

CREATE TABLE PurchaseOrder (
    RecordId integer PRIMARY KEY,
    Description text
);

CREATE TABLE PurchaseOrderLineTemplate (
    RecordId integer PRIMARY KEY,
    Type integer NOT NULL,
    AccountId integer NOT NULL
);

CREATE TABLE PurchaseQuote (
    RecordId integer PRIMARY KEY,
    Description text
);

CREATE TABLE PurchaseQuoteLineTemplate (
    RecordId integer PRIMARY KEY,
    Type integer NOT NULL,
    AccountId integer NOT NULL
);

CREATE TABLE ReferralSource (
    RecordId integer PRIMARY KEY
);

CREATE TABLE RoleEntitlement (
    RecordId integer PRIMARY KEY,
    RoleId integer NOT NULL,
    EntitlementId integer NOT NULL,
    DeltaToggle boolean NOT NULL,
    IsReadOnly boolean NOT NULL
);

CREATE TABLE SaleOrder (
    RecordId integer PRIMARY KEY,
    Description text
);

CREATE TABLE SaleOrderLineTemplate (
    RecordId integer PRIMARY KEY,
    Type integer NOT NULL,
    AccountId integer NOT NULL
);

CREATE TABLE SaleQuote (
    RecordId integer PRIMARY KEY,
    Description text
);

CREATE TABLE SaleQuoteLineTemplate (
    RecordId integer PRIMARY KEY,
    Type integer NOT NULL,
    AccountId integer NOT NULL
);

CREATE TABLE Schedule (
    RecordId integer PRIMARY KEY,
    Type integer NOT NULL
);

CREATE TABLE ScheduleAction (
    RecordId integer PRIMARY KEY,
    ActionId integer NOT NULL,
    ScheduleId integer NOT NULL
);

CREATE TABLE SequenceNumber (
    RecordId integer PRIMARY KEY,
    LastNumber integer NOT NULL
);

CREATE TABLE ShippingMethod (
    RecordId integer PRIMARY KEY
);

CREATE TABLE SuperPortalEventInfo (
    RecordId integer PRIMARY KEY,
    BusinessEventId integer NOT NULL,
    StatusCode integer,
    Status text,
    SuperBatchId uuid
);

CREATE TABLE SuperannuationFund (
    RecordId integer PRIMARY KEY,
    Description text,
    SuperProductId text,
    SuperProductName text,
    SuperProductAbn text,
    FundType integer,
    IsPaySuperFund boolean NOT NULL,
    EmployerMembershipNumber text,
    SuperFundIdentifier text
);

CREATE TABLE SupplierBuyingDetail (
    RecordId integer PRIMARY KEY,
    ExpenseAccountId integer NOT NULL
);

CREATE TABLE Tag (
    RecordId integer PRIMARY KEY,
    Tag text
);

CREATE TABLE TaxCode (
    RecordId integer PRIMARY KEY
);

CREATE TABLE TaxCodeCollectedAccount (
    RecordId integer PRIMARY KEY,
    TaxCodeRecordId integer NOT NULL,
    AccountRecordId integer NOT NULL
);

CREATE TABLE TaxCodePaidAccount (
    RecordId integer PRIMARY KEY,
    TaxCodeRecordId integer NOT NULL,
    AccountRecordId integer NOT NULL
);

CREATE TABLE TaxTable (
    RecordId integer PRIMARY KEY,
    Description text
);

CREATE TABLE TaxTableData (
    RecordId integer PRIMARY KEY
);

CREATE TABLE TaxTableLine (
    RecordId integer PRIMARY KEY,
    TaxTableId integer NOT NULL
);

CREATE TABLE TaxTransaction (
    RecordId integer PRIMARY KEY,
    Date timestamp NOT NULL,
    ChangeCtr bytea,
    IsCollected boolean NOT NULL,
    TaxCodeId integer NOT NULL
);

CREATE TABLE TaxTransactionComponent (
    RecordId integer PRIMARY KEY,
    TaxTransactionId integer NOT NULL
);

CREATE TABLE TimesheetEntry (
    RecordId integer PRIMARY KEY,
    Date timestamp NOT NULL,
    HoursPaid numeric NOT NULL
);

CREATE TABLE UserPreference (
    RecordId integer PRIMARY KEY,
    UserRecordId integer NOT NULL,
    WarnBeforeRecordingPostDatedTransactions boolean NOT NULL,
    DefaultChequeAlreadyPrinted boolean NOT NULL
);

CREATE TABLE UserRole (
    RecordId integer PRIMARY KEY,
    UserId integer NOT NULL,
    RoleId integer NOT NULL
);
