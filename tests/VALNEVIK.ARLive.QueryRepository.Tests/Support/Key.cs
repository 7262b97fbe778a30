using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.Tests.Support
{
    /// <summary>
    /// A key of the by-key lookups, as their callers hand it in.
    /// </summary>
    public sealed class Key : IAccountBalanceForeignKey, IAccountRegisterKey, ICardRegisterKey, ICardBalanceForeignKey, IJobRegisterKey, IJobBalanceKey, IJobCacheKey
    {
        public int AccountId { get; set; }

        public int CardId { get; set; }

        public int JobId { get; set; }

        public int CurrencyId { get; set; }

        public int Year { get; set; }

        public int Month { get; set; }
    }
}
