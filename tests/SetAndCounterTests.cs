/*
 * Checks the helpers that read sets and counters: a whole set, values in a score range, pages, row
 * counts, the earliest expiry, and single or summed counter values. CreateSet gives each test a
 * set under a fresh random key, so rows that other tests leave in the shared schema never match.
 * Scores and expiries follow the order in which the values are given. Counter rows are seeded per
 * test with Scalar, under keys of their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper.AOT;
using Xunit;

namespace Backend.Tests
{
    public class SetAndCounterTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// The first value of every set expires at this time, and each later value one hour after
        /// the one before.
        /// </summary>
        private static readonly DateTime ExpireAt = new DateTime(2026, 5, 6, 7, 8, 9, DateTimeKind.Utc);

        private readonly DatabaseFixture database;

        public SetAndCounterTests(DatabaseFixture database) => this.database = database;

        /// <summary>
        /// Puts the values into a set of their own, scored 1, 2, 3... in the order given.
        /// </summary>
        private string CreateSet(params string[] values)
        {
            var key = "set:" + Guid.NewGuid().ToString("N");
            for (var i = 0; i < values.Length; i++)
            {
                // Value i gets score i + 1 and expiry ExpireAt plus i hours, so the first value
                // has both the lowest score and the earliest expiry.
                database.Scalar("insert into set (key, score, value, expireat) values ($1, $2, $3, $4)", key, i + 1.0, values[i], ExpireAt.AddHours(i));
            }
            return key;
        }

        [Fact]
        public void Query6ReadsAllValuesOfASet()
        {
            var key = CreateSet("a", "b", "c");
            CreateSet("other");
            using var connection = database.Open();

            var values = connection.Query6("select value from set where key = @Key", new { Key = key }, null, true, null, null);

            // The query has no order by, so the values are sorted before the comparison.
            Assert.Equal(new[] { "a", "b", "c" }, values.OrderBy(value => value));
        }

        [Fact]
        public void QuerySingleOrDefault7ReadsTheLowestScoredValueInARange()
        {
            var key = CreateSet("a", "b", "c", "d");
            using var connection = database.Open();
            const string sql = "select value from set where key = @Key and score between @FromScore and @ToScore order by score limit 1";

            // For example, a to d score 1 to 4. The range 2 to 4 holds b, c and d, and ordering by
            // score with limit 1 keeps b. The range 5 to 9 holds nothing and gives null.
            Assert.Equal("b", connection.QuerySingleOrDefault7(sql, new { Key = key, FromScore = 2.0, ToScore = 4.0 }, null, null, null));
            Assert.Null(connection.QuerySingleOrDefault7(sql, new { Key = key, FromScore = 5.0, ToScore = 9.0 }, null, null, null));
        }

        [Fact]
        public void Query8ReadsTheFirstValuesInARange()
        {
            var key = CreateSet("a", "b", "c", "d", "e");
            using var connection = database.Open();

            // For example, e scores 5, so the range 2 to 5 holds b through e, and limit 2 keeps b
            // and c.
            var values = connection.Query8("select value from set where key = @Key and score between @FromScore and @ToScore order by score limit @Limit", new { Key = key, FromScore = 2.0, ToScore = 5.0, Limit = 2 }, null, true, null, null);

            Assert.Equal(new[] { "b", "c" }, values);
        }

        [Fact]
        public void Query17ReadsAPageOfASet()
        {
            var key = CreateSet("a", "b", "c", "d");
            using var connection = database.Open();

            // Offset 1 skips a, and limit 2 gives b and c.
            var values = connection.Query17("select value from set where key = @Key order by id limit @Limit offset @Offset", new { Key = key, Limit = 2, Offset = 1 }, null, true, null, null);

            Assert.Equal(new[] { "b", "c" }, values);
        }

        [Fact]
        public void QuerySingle18CountsAKeysRows()
        {
            var key = CreateSet("a", "b", "c");
            CreateSet("other");
            using var connection = database.Open();

            // The other set's row sits under another key and is not counted.
            Assert.Equal(3, connection.QuerySingle18("select count(*) from set where key = @Key", new { Key = key }, null, null, null));
        }

        [Fact]
        public void QuerySingleOrDefault16ReadsAKeysEarliestExpiry()
        {
            var key = CreateSet("a", "b");
            using var connection = database.Open();
            const string sql = "select min(expireat) from set where key = @Key";

            // min picks the first value's expiry, which is ExpireAt itself. For a missing key, min
            // yields one null row, which the helper reads as null.
            Assert.Equal(ExpireAt, connection.QuerySingleOrDefault16(sql, new { Key = key }, null, null, null));
            Assert.Null(connection.QuerySingleOrDefault16(sql, new { Key = "set:missing" }, null, null, null));
        }

        [Fact]
        public void QuerySingleOrDefault14And15ReadACounter()
        {
            database.Scalar("insert into counter (key, value) values ($1, $2), ($1, $3), ($4, $5)", "stats:succeeded", 5L, 2L, "stats:single", 4L);
            using var connection = database.Open();
            const string value = "select value from counter where key = @Key";
            const string sum = "select sum(value) from counter where key = @Key";

            // With no matching row, QuerySingleOrDefault14 gives 0. A sum over no rows instead
            // gives one null row, which QuerySingleOrDefault15 returns as null. For example,
            // stats:succeeded holds 5 and 2, which sum to 7.
            Assert.Equal(4, connection.QuerySingleOrDefault14(value, new { Key = "stats:single" }, null, null, null));
            Assert.Equal(0, connection.QuerySingleOrDefault14(value, new { Key = "stats:missing" }, null, null, null));
            Assert.Equal(7, connection.QuerySingleOrDefault15(sum, new { Key = "stats:succeeded" }, null, null, null));
            Assert.Null(connection.QuerySingleOrDefault15(sum, new { Key = "stats:missing" }, null, null, null));
        }

        [Fact]
        public void Query29TotalsSeveralCounterKeys()
        {
            database.Scalar("insert into counter (key, value) values ($1, $2), ($1, $3), ($4, $5), ($6, $7)", "stats:deleted", 1L, 2L, "stats:failed", 10L, "stats:other", 100L);
            using var connection = database.Open();

            // sum(bigint) is numeric, so the count takes KeyCountRowFactory's converted path.
            var counts = connection.Query29("select key, sum(value) as count from counter where key = any(@Keys) group by key order by key", new { Keys = new List<string> { "stats:deleted", "stats:failed", "stats:none" } }, null, true, null, null);

            // stats:none has no rows, so group by makes no group for it, and only two totals come
            // back: stats:deleted is 1 + 2 = 3 and stats:failed is 10. stats:other isn't in the
            // list.
            Assert.Equal(new[] { ("stats:deleted", 3L), ("stats:failed", 10L) }, counts.Select(count => (count.Key, count.Count)));
        }
    }
}
