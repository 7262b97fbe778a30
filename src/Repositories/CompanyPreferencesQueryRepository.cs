/*
 * Loads the one company preference row with its send-email profile and maps it: CloneFactory
 * copies the flat columns, then the customer and supplier payment terms are rebuilt as two
 * separate ITerm objects and the email profile is cloned when present. Map and MapToIEntity run
 * the same steps for two target interfaces, so a new derived field must be added to both.
 */
namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
	using VALNEVIK.ARLive.API;
	using VALNEVIK.ARLive.Dynamic;
	using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
	using VALNEVIK.Huxley.API.Entities;
	using VALNEVIK.Huxley.API.Projections;
	using VALNEVIK.Huxley.API.ValueObjects;
	using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
	using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
	using SD.LLBLGen.Pro.QuerySpec;
	using System;
	using System.Linq;

	public class CompanyPreferencesQueryRepository : QueryRepositoryBase<CompanyPreferenceEntity, ICompanyPreferencesProjection>
	{
		public ICompanyPreferencesProjection GetAllCompanyPreferences(IExecutionContext executionContext)
		{
			var queryFactory = new QueryFactory();
			var query = queryFactory.CompanyPreference
				.WithPath(CompanyPreferenceEntity.PrefetchPathCompanySendEmailProfile)
				.Limit(1);

			// Limit(1) keeps at most one row, so Single never sees two; it throws
			// InvalidOperationException when the table is empty.
			return this.ExecuteQuery(executionContext, query, Map).Single();
		}

		/// <summary>
		/// Reads only the Customer-prefixed columns; the stored payment type is cast straight to
		/// TermsPaymentType, so a value outside the enum's members passes through unchanged.
		/// </summary>
		private static ITerm GetCustomerCreditTerms(CompanyPreferenceEntity source)
		{
			var customerTerms = ARLiveDynamicType<ITerm>.NewInstance();
			customerTerms.PaymentType = (TermsPaymentType)source.CustomerPaymentType;
			customerTerms.NumberOfDaysForDiscount = source.CustomerNumberOfDaysForDiscount;
			customerTerms.NumberOfDaysForBalanceDue = source.CustomerNumberOfDaysForBalanceDue;
			customerTerms.DiscountForEarlyPayment = source.CustomerDiscountForEarlyPayment;
			customerTerms.ChargeForLatePayment = source.CustomerChargeForLatePayment;
			return customerTerms;
		}

		/// <summary>
		/// Mirror of the customer terms built from the Supplier-prefixed columns; a new term field
		/// must be copied in both methods.
		/// </summary>
		private static ITerm GetSupplierCreditTerms(CompanyPreferenceEntity source)
		{
			var supplierTerms = ARLiveDynamicType<ITerm>.NewInstance();
			supplierTerms.PaymentType = (TermsPaymentType)source.SupplierPaymentType;
			supplierTerms.NumberOfDaysForDiscount = source.SupplierNumberOfDaysForDiscount;
			supplierTerms.NumberOfDaysForBalanceDue = source.SupplierNumberOfDaysForBalanceDue;
			supplierTerms.DiscountForEarlyPayment = source.SupplierDiscountForEarlyPayment;
			supplierTerms.ChargeForLatePayment = source.SupplierChargeForLatePayment;
			return supplierTerms;
		}

		public static ICompanyPreferencesProjection Map(CompanyPreferenceEntity source)
		{
			var companyPreferences = CloneFactory.Copy<CompanyPreferenceEntity, ICompanyPreferencesProjection, ICompanyPreferencesProjection>(source);
			companyPreferences.CustomerCreditTerms = GetCustomerCreditTerms(source);
			companyPreferences.SupplierCreditTerms = GetSupplierCreditTerms(source);
			companyPreferences.DefaultSendEmailProfile = GetSendEmailProfile(source.CompanySendEmailProfile);

			return companyPreferences;
		}

		public static IIntCompanyPreferences MapToIEntity(CompanyPreferenceEntity source)
		{
			var companyPreferences = CloneFactory.Copy<CompanyPreferenceEntity, IIntCompanyPreferences, IIntCompanyPreferences>(source);
			companyPreferences.CustomerCreditTerms = GetCustomerCreditTerms(source);
			companyPreferences.SupplierCreditTerms = GetSupplierCreditTerms(source);
			companyPreferences.DefaultSendEmailProfile = GetSendEmailProfile(source.CompanySendEmailProfile);

			return companyPreferences;
		}

		/// <summary>
		/// Returns null when no profile was prefetched for the row, so DefaultSendEmailProfile can
		/// be null on either mapped result.
		/// </summary>
		private static ICompanySendEmailProfile GetSendEmailProfile(CompanySendEmailProfileEntity source)
		{
			if (source == null)
			{
				return null;
			}

			return CloneFactory.Copy<CompanySendEmailProfileEntity, ICompanySendEmailProfile, ICompanySendEmailProfile>(source);
		}
	}
}
