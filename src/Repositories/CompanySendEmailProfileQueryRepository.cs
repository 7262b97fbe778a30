/*
 * Reads company send email profiles and maps each one to ICompanySendEmailProfile. After the
 * generic copy, Map sets the id, change counter and sender fields explicitly, and converts the
 * stored send option to ContentDelivery. The company default profile is found by inner joining to
 * the company preference that names it. Other lookups go by record id, take the first profile, or
 * return every profile.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Entities.Notification;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class CompanySendEmailProfileQueryRepository : QueryRepositoryBase<CompanySendEmailProfileEntity, ICompanySendEmailProfile>
    {
        public ICompanySendEmailProfile GetCompanyDefaultSendEmailProfile(IExecutionContext executionContext)
        {
            var factory = new QueryFactory();
            // The inner join keeps only a profile that some preference row names as its default,
            // so Limit(1) with FirstOrDefault returns null when no default is set.
            var query = factory
                .CompanySendEmailProfile
                .WithPath(CompanySendEmailProfileEntity.PrefetchPathCompanyPreferences
                    .WithInclusions(CompanyPreferenceFields.DefaultSendEmailProfileId))
                .From(QueryTarget.InnerJoin(factory.CompanyPreference)
                    .On(CompanySendEmailProfileFields.RecordId == CompanyPreferenceFields.DefaultSendEmailProfileId))
                .Limit(1);
            return ExecuteQuery(executionContext, query, Map).FirstOrDefault();
        }

        public ICompanySendEmailProfile GetCompanySendEmailProfileByDefaultEmailSenderId(
            IExecutionContext executionContext, int defaultEmailSenderId)
        {
            // An In filter with one id acts as an equality test; an unknown id gives null.
            var query = new QueryFactory().CompanySendEmailProfile
                .Where(CompanySendEmailProfileFields.RecordId.In(defaultEmailSenderId)).Limit(1);

            return ExecuteQuery(executionContext, query, Map).FirstOrDefault();
        }

        public static ICompanySendEmailProfile Map(CompanySendEmailProfileEntity source)
        {
            var result = CloneFactory.Copy<CompanySendEmailProfileEntity, ICompanySendEmailProfile,
                ICompanySendEmailProfile>(source);
            ((dynamic)result).Id = source.RecordId;
            result.ChangeCtr = source.ChangeCtr;
            result.FromName = source.FromName;
            result.ReplyToEmail = source.ReplyToEmail;
            result.Ccme = source.Ccme;
            result.CctoEmail = source.CctoEmail;
            // The stored int is cast to ContentDelivery without a range check.
            result.SendEmailOption = (ContentDelivery)source.SendEmailOption;
            return result;
        }

        public ICompanySendEmailProfile GetCompanySendEmailProfile(IExecutionContext executionContext)
        {
            var factory = new QueryFactory();
            var query = factory.CompanySendEmailProfile;
            // No ordering is applied, so when several profiles exist, whichever row the database
            // returns first is used, and null is returned when there are none.
            return ExecuteQuery(executionContext, query, Map).FirstOrDefault();
        }

        public IEnumerable<ICompanySendEmailProfile> GetCompanySendEmailProfiles(
            IExecutionContext executionContext)
        {
            var factory = new QueryFactory();
            var query = factory.CompanySendEmailProfile;
            // Returns every profile, mapped through the same Map as the single-profile lookups.
            return ExecuteQuery(executionContext, query, Map);
        }
    }
}
