using System;

namespace Hangfire.PostgreSql.Entities
{
    /// <summary>
    /// A state row, filled by SqlStateRowFactory.
    /// </summary>
    internal class SqlState
    {
        public long JobId { get; set; }
        public string Name { get; set; }
        public string Reason { get; set; }
        public DateTime CreatedAt { get; set; }
        public string Data { get; set; }
    }
}
