/*
 * Seeds hash and server rows through the shared fixture, then runs three parameterless statements
 * through Execute13, Execute21 and ExecuteAsync24 on one open connection, checking the returned
 * row counts and the LISTEN side effect.
 */
using System.Threading.Tasks;
using Dapper.AOT;
using Npgsql;
using Xunit;

namespace Backend.Tests
{
    public class StatementTests : IClassFixture<DatabaseFixture>
    {
        private readonly DatabaseFixture database;

        public StatementTests(DatabaseFixture database) => this.database = database;

        [Fact]
        public async Task Execute13Execute21AndExecuteAsync24RunStatementsWithoutParameters()
        {
            // Two of the three rows expired a day ago, so the delete should report 2.
            database.Scalar("insert into hash (key, field, value, expireat) values ($1, $2, $3, now() - interval '1 day'), ($1, $3, $4, now() - interval '1 day'), ($1, $4, $2, now() + interval '1 day')", "expiring", "a", "b", "c");
            // Only "gone" has a heartbeat older than the one-minute cutoff, giving 1.
            database.Scalar("insert into server (id, data, lastheartbeat) values ($1, $3, now() - interval '1 hour'), ($2, $3, now())", "gone", "alive", "{}");
            using var connection = database.Open();

            var expired = connection.Execute13("delete from hash where expireat < now()", null, null, null, null);
            var timedOut = connection.Execute21("delete from server where lastheartbeat < now() - interval '1 minute'", null, null, null, null);
            // LISTEN applies to this session only, so the channel check must reuse this
            // connection.
            await connection.ExecuteAsync24("listen jobs", null, null, null, null);

            Assert.Equal((2, 1), (expired, timedOut));
            using var channels = new NpgsqlCommand("select string_agg(c, ' ') from pg_listening_channels() c", connection);
            Assert.Equal("jobs", channels.ExecuteScalar());
        }
    }
}
