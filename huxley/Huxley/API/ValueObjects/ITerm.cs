/*
 * Payment terms: a payment type, day counts for the discount and for the balance due, and amounts
 * for the early-payment discount and the late-payment charge.
 */
namespace VALNEVIK.Huxley.API.ValueObjects
{
    public interface ITerm
    {
        TermsPaymentType PaymentType { get; set; }
        int NumberOfDaysForDiscount { get; set; }
        int NumberOfDaysForBalanceDue { get; set; }
        decimal DiscountForEarlyPayment { get; set; }
        decimal ChargeForLatePayment { get; set; }
    }
}
