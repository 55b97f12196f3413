/*
 * Checks the helpers that write and read hash fields and server rows, in a schema from
 * DatabaseFixture that all tests of the class share. Rows the helpers don't write are seeded with
 * database.Scalar. Results are checked from the helper's return value, or by reading the table
 * back with string_agg, which joins the rows into one ordered string. Each test uses its own keys
 * or id prefixes and filters on them, because the shared schema also holds rows from the other
 * tests.
 */
using System;
using System.Linq;
using Dapper.AOT;
using Xunit;

namespace Backend.Tests
{
    public class HashAndServerTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Upserts by key and field, so writing the same field again replaces its value instead of
        /// adding a row.
        /// </summary>
        private const string SetField = "insert into hash (key, field, value) values (@Key, @Field, @Value) on conflict (key, field) do update set value = excluded.value";
        /// <summary>
        /// Upserts by id, so announcing a server again refreshes its data and heartbeat instead of
        /// adding a second row.
        /// </summary>
        private const string AnnounceServer = "insert into server (id, data, lastheartbeat) values (@Id, @Data, now()) on conflict (id) do update set data = excluded.data, lastheartbeat = excluded.lastheartbeat";

        private readonly DatabaseFixture database;

        public HashAndServerTests(DatabaseFixture database) => this.database = database;

        [Fact]
        public void Execute9SetsHashFields()
        {
            using var connection = database.Open();

            var written = new[]
            {
                connection.Execute9(SetField, new { Key = "recurring:a", Field = "Cron", Value = "* * * * *" }, null, null, null),
                connection.Execute9(SetField, new { Key = "recurring:a", Field = "Queue", Value = "default" }, null, null, null),
                connection.Execute9(SetField, new { Key = "recurring:a", Field = "Cron", Value = "0 * * * *" }, null, null, null),
            };

            // Each call reports one row, the overwriting third one included.
            Assert.Equal(new[] { 1, 1, 1 }, written);
            // Cron ends with the last value written, and these two fields are the only rows under
            // recurring:a.
            Assert.Equal("Cron=0 * * * * Queue=default", database.Scalar("select string_agg(field || '=' || value, ' ' order by field) from hash where key = $1", "recurring:a"));
        }

        [Fact]
        public void Query10ReadsAWholeHash()
        {
            var expireAt = new DateTime(2030, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // $7 fills expireat for both recurring:b rows. The recurring:c row repeats a field and
            // value, and the key filter must leave it out.
            database.Scalar("insert into hash (key, field, value, expireat) values ($1, $2, $3, $7), ($1, $4, $5, $7), ($6, $2, $3, null)", "recurring:b", "Cron", "@daily", "Queue", "mail", "recurring:c", expireAt);
            using var connection = database.Open();

            var hash = connection.Query10("select id, key, field, value, expireat from hash where key = @Key order by field", new { Key = "recurring:b" }, null, true, null, null).ToList();

            // Rows come back ordered by field, each with its expiry read into a nullable DateTime.
            Assert.Equal(new[] { ("recurring:b", "Cron", "@daily", (DateTime?)expireAt), ("recurring:b", "Queue", "mail", expireAt) }, hash.Select(row => (row.Key, row.Field, row.Value, row.ExpireAt)));
            // The ids come from the table, so the test checks only that they are positive and
            // distinct.
            Assert.True(hash[0].Id > 0 && hash[1].Id > 0 && hash[0].Id != hash[1].Id);
        }

        [Fact]
        public void QuerySingleOrDefault19ReadsOneHashField()
        {
            database.Scalar("insert into hash (key, field, value) values ($1, $2, $3), ($1, $4, $5)", "recurring:d", "Cron", "@weekly", "Queue", "reports");
            using var connection = database.Open();
            const string sql = "select value from hash where key = @Key and field = @Field";

            Assert.Equal("reports", connection.QuerySingleOrDefault19(sql, new { Key = "recurring:d", Field = "Queue" }, null, null, null));
            Assert.Equal("@weekly", connection.QuerySingleOrDefault19(sql, new { Key = "recurring:d", Field = "Cron" }, null, null, null));
            // An unknown field gives null rather than an exception.
            Assert.Null(connection.QuerySingleOrDefault19(sql, new { Key = "recurring:d", Field = "Missing" }, null, null, null));
        }

        [Fact]
        public void Execute11AnnouncesServers()
        {
            using var connection = database.Open();

            connection.Execute11(AnnounceServer, new { Id = "announce-1", Data = "{\"Workers\":1}" }, null, null, null);
            connection.Execute11(AnnounceServer, new { Id = "announce-2", Data = "{\"Workers\":2}" }, null, null, null);
            // The repeated upsert still reports one row.
            var again = connection.Execute11(AnnounceServer, new { Id = "announce-1", Data = "{\"Workers\":5}" }, null, null, null);

            Assert.Equal(1, again);
            // announce-1 now carries the newer data, while announce-2 keeps its own.
            Assert.Equal("announce-1={\"Workers\":5} announce-2={\"Workers\":2}", database.Scalar("select string_agg(id || '=' || data, ' ' order by id) from server where id like $1", "announce-%"));
        }

        [Fact]
        public void Execute12HeartbeatsAndRemovesServers()
        {
            // Both servers start an hour old, so the fresh or old check below shows which one was
            // touched.
            database.Scalar("insert into server (id, data, lastheartbeat) values ($1, $3, now() - interval '1 hour'), ($2, $3, now() - interval '1 hour')", "beat-1", "beat-2", "{}");
            using var connection = database.Open();

            var beaten = connection.Execute12("update server set lastheartbeat = now() where id = @Id", new { Id = "beat-1" }, null, null, null);
            var removed = connection.Execute12("delete from server where id = @Id", new { Id = "beat-2" }, null, null, null);

            // The update and the delete each report one row through the same helper.
            Assert.Equal((1, 1), (beaten, removed));
            // Only beat-1 is left, with a heartbeat within the last minute; beat-2 is gone.
            Assert.Equal("beat-1 fresh", database.Scalar("select string_agg(id || case when lastheartbeat > now() - interval '1 minute' then ' fresh' else ' old' end, ' ') from server where id like $1", "beat-%"));
        }

        [Fact]
        public void Query28ListsTheServers()
        {
            var heartbeat = new DateTime(2026, 3, 4, 5, 6, 7, DateTimeKind.Utc);
            // list-2 has a null data column, so the listing has to read it as a null string.
            database.Scalar("insert into server (id, data, lastheartbeat) values ($1, $2, $4), ($3, null, $4)", "list-1", "one", "list-2", heartbeat);
            using var connection = database.Open();

            // The query lists every server in the shared schema, so the check below keeps only the
            // list- ids.
            var servers = connection.Query28("select id, data, lastheartbeat from server order by id", null, null, true, null, null);

            Assert.Equal(new[] { ("list-1", "one", heartbeat), ("list-2", null, heartbeat) }, servers.Where(server => server.Id.StartsWith("list-")).Select(server => (server.Id, server.Data, server.LastHeartbeat)));
        }
    }
}
