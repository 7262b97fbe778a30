/*
 * User preference projection keyed by UserRecordId with two boolean switches; it combines the
 * validation interface and IProjection.
 */
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IUserPreferencesProjection : IUserPreferencesValidationProjection, IProjection
    {
        int UserRecordId { get; set; }
        bool WarnBeforeRecordingPostDatedTransactions { get; set; }
        bool DefaultChequeAlreadyPrinted { get; set; }
    }
}
