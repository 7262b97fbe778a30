/*
 * Declares IBankFeedAccount, an interface with no members of its own.
 */
namespace VALNEVIK.Huxley.API.BankFeeds
{
    public interface IBankFeedAccount
    {
    }
}
