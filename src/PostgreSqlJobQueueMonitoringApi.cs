namespace Hangfire.PostgreSql
{
    internal class PostgreSqlJobQueueMonitoringApi
    {
        /// <summary>
        /// A queue's waiting and fetched row counts, made by EnqueuedAndFetchedCountRowFactory.
        /// </summary>
        internal record EnqueuedAndFetchedCount(long EnqueuedCount, long FetchedCount);
    }
}
