/*
 * Holds two boolean preference flags for the user named by UserRecordId.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class UserPreferenceEntity : CommonEntityBase
    {
        public int UserRecordId { get; set; }
        public bool WarnBeforeRecordingPostDatedTransactions { get; set; }
        public bool DefaultChequeAlreadyPrinted { get; set; }
    }
}
