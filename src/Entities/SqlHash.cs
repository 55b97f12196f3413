using System;

namespace Hangfire.PostgreSql.Entities
{
    /// <summary>
    /// A hash field row, filled by SqlHashRowFactory.
    /// </summary>
    internal class SqlHash
    {
        public long Id { get; set; }
        public string Key { get; set; }
        public string Field { get; set; }
        public string Value { get; set; }
        public DateTime? ExpireAt { get; set; }
    }
}
