namespace VALNEVIK.ARLive.QueryRepository.Tests.Support
{
    /// <summary>
    /// Base of the tests that read the database: each test starts on empty tables.
    /// </summary>
    public abstract class DatabaseTest
    {
        protected DatabaseTest()
        {
            Db.Reset();
        }

        protected TestDatabase Db => TestDatabase.Instance;

        protected TestContext Context { get; } = new TestContext();
    }
}
