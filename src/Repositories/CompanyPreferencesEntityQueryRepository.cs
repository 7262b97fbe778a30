/*
 * Loads the company preference record along with its send email profile and turns it into an
 * IIntCompanyPreferences. Map copies the entity generically, then sets the id and change counter
 * explicitly. It also regroups the flat customer and supplier term columns into two ITerm objects
 * and maps the prefetched profile through GetSendEmailProfile. The profile is only available
 * because the query prefetches it.
 */
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.ValueObjects;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class CompanyPreferencesEntityQueryRepository : QueryRepositoryBase<CompanyPreferenceEntity, IIntCompanyPreferences>
    {
        public IIntCompanyPreferences GetAllCompanyPreferences(IExecutionContext executionContext)
        {
            // Limit(1) keeps a second preference row from making Single throw, but Single still
            // throws when the table is empty.
            var query = new QueryFactory().CompanyPreference
                    .WithPath(CompanyPreferenceEntity.PrefetchPathCompanySendEmailProfile)
                    .Limit(1);

            return ExecuteQuery(executionContext, query, Map).Single();
        }

        private static ITerm GetCustomerCreditTerms(CompanyPreferenceEntity source)
        {
            var terms = ARLiveDynamicType<ITerm>.NewInstance();
            // The stored int is cast straight to TermsPaymentType; an out-of-range value is not
            // rejected and passes through as an undefined enum value.
            terms.PaymentType = (TermsPaymentType)source.CustomerPaymentType;
            terms.NumberOfDaysForDiscount = source.CustomerNumberOfDaysForDiscount;
            terms.NumberOfDaysForBalanceDue = source.CustomerNumberOfDaysForBalanceDue;
            terms.DiscountForEarlyPayment = source.CustomerDiscountForEarlyPayment;
            terms.ChargeForLatePayment = source.CustomerChargeForLatePayment;
            return terms;
        }

        /// <summary>
        /// Mirrors GetCustomerCreditTerms field for field using the Supplier columns, so a term
        /// field added to one should be added to the other.
        /// </summary>
        private static ITerm GetSupplierCreditTerms(CompanyPreferenceEntity source)
        {
            var terms = ARLiveDynamicType<ITerm>.NewInstance();
            terms.PaymentType = (TermsPaymentType)source.SupplierPaymentType;
            terms.NumberOfDaysForDiscount = source.SupplierNumberOfDaysForDiscount;
            terms.NumberOfDaysForBalanceDue = source.SupplierNumberOfDaysForBalanceDue;
            terms.DiscountForEarlyPayment = source.SupplierDiscountForEarlyPayment;
            terms.ChargeForLatePayment = source.SupplierChargeForLatePayment;
            return terms;
        }

        public static IIntCompanyPreferences Map(CompanyPreferenceEntity source)
        {
            // The next line assigns Id through a dynamic cast, so a missing or mistyped Id member
            // on the copied object fails only at run time.
            var result = CloneFactory.Copy<CompanyPreferenceEntity, IIntCompanyPreferences, IIntCompanyPreferences>(source);
            ((dynamic)result).Id = source.RecordId;
            result.ChangeCtr = source.ChangeCtr;
            result.CustomerCreditTerms = GetCustomerCreditTerms(source);
            result.SupplierCreditTerms = GetSupplierCreditTerms(source);
            // This relies on the CompanySendEmailProfile prefetch in GetAllCompanyPreferences;
            // without it, or with no linked profile, the result is null.
            result.DefaultSendEmailProfile = GetSendEmailProfile(source.CompanySendEmailProfile);
            return result;
        }

        private static ICompanySendEmailProfile GetSendEmailProfile(CompanySendEmailProfileEntity source)
        {
            // A preference with no linked profile yields a null DefaultSendEmailProfile rather
            // than an empty profile.
            if (source == null)
            {
                return null;
            }

            var result = CloneFactory.Copy<CompanySendEmailProfileEntity, ICompanySendEmailProfile,
                ICompanySendEmailProfile>(source);
            ((dynamic)result).Id = source.RecordId;
            result.ChangeCtr = source.ChangeCtr;
            return result;
        }
    }
}
