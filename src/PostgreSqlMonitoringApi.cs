namespace Hangfire.PostgreSql
{
    internal class PostgreSqlMonitoringApi
    {
        /// <summary>
        /// A counter key with its total, made by KeyCountRowFactory.
        /// </summary>
        internal record KeyCount(string Key, long Count);
    }
}
