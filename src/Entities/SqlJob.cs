using System;

namespace Hangfire.PostgreSql.Entities
{
    /// <summary>
    /// A job row with its current state, filled by SqlJobRowFactory.
    /// </summary>
    internal class SqlJob
    {
        public long Id { get; set; }
        public string InvocationData { get; set; }
        public string Arguments { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime? ExpireAt { get; set; }
        public DateTime? FetchedAt { get; set; }
        public string StateName { get; set; }
        public string StateReason { get; set; }
        public string StateData { get; set; }
    }
}
