/*
 * Entity for an email sending profile with sender and copy settings. It has a collection of
 * company preferences whose DefaultSendEmailProfileId equals this profile's RecordId, and its
 * prefetch path loads them.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class CompanySendEmailProfileEntity : CommonEntityBase
    {
        public byte[] ChangeCtr { get; set; }
        public string FromName { get; set; }
        public string ReplyToEmail { get; set; }
        /// <summary>
        /// Ccme and CctoEmail are independent columns; nothing here requires an address when the
        /// flag is set.
        /// </summary>
        public bool Ccme { get; set; }
        public string CctoEmail { get; set; }
        public int SendEmailOption { get; set; }

        public EntityCollection<CompanyPreferenceEntity> CompanyPreferences { get; } = new EntityCollection<CompanyPreferenceEntity>();

        public static IPrefetchPathElement2 PrefetchPathCompanyPreferences => new PrefetchPathElement2(new EntityRelation(CompanySendEmailProfileFields.RecordId, CompanyPreferenceFields.DefaultSendEmailProfileId), "CompanyPreferences");
    }
}
