/*
 * Holds a batch payment status as an immutable pair, set once in the constructor. The numeric
 * StatusCode may be null while the Status text is present.
 */
namespace VALNEVIK.Huxley.API.MSuper
{
    public class BatchPaymentStatus
    {
        public BatchPaymentStatus(int? statusCode, string status)
        {
            this.StatusCode = statusCode;
            this.Status = status;
        }

        public int? StatusCode { get; }

        public string Status { get; }
    }
}
