namespace Hangfire.PostgreSql
{
    internal class PostgreSqlMonitoringApi
    {
        /// <summary>
        /// A counter key with its total, made by RowFactory6.
        /// </summary>
        internal record KeyCount(string Key, long Count);
    }
}
