namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    using VALNEVIK.ARLive.API;

    using VALNEVIK.Huxley.Services.API.Events;

    /// <summary>
    /// The cash receipt query repository.
    /// </summary>
    public class CashReceiptEventQueryRepository
    {
        /// <summary>
        /// This method checks to see if a business event is already included in a bank deposit.
        /// </summary>
        /// <param name="context">The execution context for the operation.</param>
        /// <param name="businessEvent">The business event to be verified for inclusion in the bank deposit.</param>
        /// <returns>Always false.</returns>
        public bool IsIncludedInBankDeposit(IExecutionContext context, ISAPIBusinessEvent businessEvent)
        {
            return false;
        }
    }
}
