using System;

namespace Hangfire.PostgreSql
{
    internal class PostgreSqlJobQueue
    {
        /// <summary>
        /// A fetched queue row. FetchedJobRowFactory fills it and FetchedJobCommandFactory binds it
        /// back as the parameter object.
        /// </summary>
        internal class FetchedJob
        {
            public long Id { get; set; }
            public long JobId { get; set; }
            public string Queue { get; set; }
            public DateTime? FetchedAt { get; set; }
            public int UpdateCount { get; set; }
        }
    }
}
