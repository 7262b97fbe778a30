/*
 * Entity for company preference settings: customer and supplier payment terms, a default email
 * profile link and a registration flag. Its prefetch path loads the CompanySendEmailProfile named
 * by DefaultSendEmailProfileId, and CompanySendEmailProfileEntity declares the reverse path over
 * the same two fields.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class CompanyPreferenceEntity : CommonEntityBase
    {
        public byte[] ChangeCtr { get; set; }
        /// <summary>
        /// The customer and supplier terms each repeat ITerm's five members, but the payment type
        /// is stored here as a plain int rather than as TermsPaymentType.
        /// </summary>
        public int CustomerPaymentType { get; set; }
        public int SupplierPaymentType { get; set; }
        public int CustomerNumberOfDaysForDiscount { get; set; }
        public int CustomerNumberOfDaysForBalanceDue { get; set; }
        public decimal CustomerDiscountForEarlyPayment { get; set; }
        public decimal CustomerChargeForLatePayment { get; set; }
        public int SupplierNumberOfDaysForDiscount { get; set; }
        public int SupplierNumberOfDaysForBalanceDue { get; set; }
        public decimal SupplierDiscountForEarlyPayment { get; set; }
        public decimal SupplierChargeForLatePayment { get; set; }
        /// <summary>
        /// DefaultSendEmailProfileId is a non-nullable int matched against the profile's RecordId.
        /// </summary>
        public int DefaultSendEmailProfileId { get; set; }
        public bool IsStpRegistered { get; set; }

        public CompanySendEmailProfileEntity CompanySendEmailProfile { get; set; }

        public static IPrefetchPathElement2 PrefetchPathCompanySendEmailProfile => new PrefetchPathElement2(new EntityRelation(CompanyPreferenceFields.DefaultSendEmailProfileId, CompanySendEmailProfileFields.RecordId), "CompanySendEmailProfile");
    }
}
