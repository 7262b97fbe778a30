/*
 * Formats an account for display as its numeric type, a dash, the number left-padded with zeros to
 * four digits, two spaces and the name, for example "1-0023  Cash".
 */
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.QueryRepository.Repositories.Extensions
{
    /// <summary>
    /// Extension methods related to business rules
    /// </summary>
    public static class FormattingExtensions
    {
        public static string ToAccountNumberAndNameDisplayFormat(this IAccountValidationProjection account)
        {
            return string.Concat((int)account.AccountType, "-", account.AccountNumber.ToString().PadLeft(4, '0'), "  ", account.AccountName);
        }
    }
}
