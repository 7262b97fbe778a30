/*
 * Checks the job repositories: every job, plus job registers, balances and caches looked up by a
 * list of composite Key values. A row matches only when all the key fields the repository uses
 * equal the row's own; an empty key list yields an empty result and a null list throws
 * ArgumentNullException.
 */
using System;
using System.Linq;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Tests.Support;
using Xunit;

namespace VALNEVIK.ARLive.QueryRepository.Tests
{
    public class JobTests : DatabaseTest
    {
        [Fact]
        public void GetAllJobsReadsEveryJob()
        {
            Db.Insert("Job", new { RecordId = 1 });
            Db.Insert("Job", new { RecordId = 2 });

            Assert.Equal(new[] { 1, 2 }, new JobQueryRepository().GetAllJobs(Context).Keys.OrderBy(k => k));
        }

        [Fact]
        public void JobRegistersBalancesAndCachesMatchWholeKeys()
        {
            Db.Insert("JobRegister", new { RecordId = 1, JobId = 1, AccountId = 5, Year = 2024, Month = 3 });
            Db.Insert("JobRegister", new { RecordId = 2, JobId = 1, AccountId = 6, Year = 2024, Month = 4 });
            Db.Insert("JobBalance", new { RecordId = 1, JobId = 1, AccountId = 5 });
            Db.Insert("JobBalance", new { RecordId = 2, JobId = 2, AccountId = 6 });
            Db.Insert("JobCache", new { RecordId = 1, JobId = 1 });
            Db.Insert("JobCache", new { RecordId = 2, JobId = 2 });
            var registers = new JobRegisterQueryRepository();
            var balances = new JobBalanceQueryRepository();
            var caches = new JobCacheQueryRepository();

            // Register 1 matches the first key on job, account, year and month. The second key has
            // account 6 like register 2 but month 3, while register 2 is month 4, so it matches
            // nothing.
            Assert.Equal(new[] { 1 }, registers.GetJobRegisters(Context, new[] { new Key { JobId = 1, AccountId = 5, Year = 2024, Month = 3 }, new Key { JobId = 1, AccountId = 6, Year = 2024, Month = 3 } }).Keys);
            // Balance 2 matches job 2 with account 6. The key job 2 with account 5 mixes fields of
            // two rows (balance 1 has account 5 but job 1), so it matches nothing.
            Assert.Equal(new[] { 2 }, balances.GetJobBalances(Context, new[] { new Key { JobId = 2, AccountId = 6 }, new Key { JobId = 2, AccountId = 5 } }).Keys);
            // Caches are matched on JobId alone.
            Assert.Equal(new[] { 2 }, caches.GetJobCaches(Context, new[] { new Key { JobId = 2 } }).Keys);
            Assert.Empty(registers.GetJobRegisters(Context, new Key[0]));
            Assert.Empty(balances.GetJobBalances(Context, new Key[0]));
            Assert.Empty(caches.GetJobCaches(Context, new Key[0]));
            Assert.Throws<ArgumentNullException>(() => registers.GetJobRegisters(Context, null));
            Assert.Throws<ArgumentNullException>(() => balances.GetJobBalances(Context, null));
            Assert.Throws<ArgumentNullException>(() => caches.GetJobCaches(Context, null));
        }
    }
}
