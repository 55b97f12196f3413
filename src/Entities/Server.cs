using System;

namespace Hangfire.PostgreSql.Entities
{
    /// <summary>
    /// A server row, filled by ServerRowFactory.
    /// </summary>
    internal class Server
    {
        public string Id { get; set; }
        public string Data { get; set; }
        public DateTime LastHeartbeat { get; set; }
    }
}
