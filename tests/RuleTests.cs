/*
 * Pins down how the helpers behave off the usual path. It covers how many rows QuerySingle and
 * QuerySingleOrDefault accept, what happens when an argument object doesn't have the shape a
 * helper was built for, and how result columns are handled when their type differs from the target
 * property or no property matches them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper.AOT;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: row counts, parameter shapes and column conversions.
    /// </summary>
    public class RuleTests : IClassFixture<DatabaseFixture>
    {
        private readonly DatabaseFixture database;

        public RuleTests(DatabaseFixture database) => this.database = database;

        [Fact]
        public void QuerySingleWantsExactlyOneRowAndQuerySingleOrDefaultAtMostOne()
        {
            // Two rows under "pair" give the case with too many rows; "none" has none.
            database.Scalar("insert into set (key, score, value) values ($1, $2, $3), ($1, $4, $5)", "pair", 1.0, "a", 2.0, "b");
            using var connection = database.Open();
            const string sql = "select id from set where key = @Key";

            // QuerySingle18 throws on zero rows and on two rows, while QuerySingleOrDefault14
            // accepts zero rows but still throws on two.
            Assert.Throws<InvalidOperationException>(() => connection.QuerySingle18(sql, new { Key = "none" }, null, null, null));
            Assert.Throws<InvalidOperationException>(() => connection.QuerySingle18(sql, new { Key = "pair" }, null, null, null));
            Assert.Throws<InvalidOperationException>(() => connection.QuerySingleOrDefault14(sql, new { Key = "pair" }, null, null, null));
        }

        [Fact]
        public void AnArgumentOfAnotherShapeFailsTheCast()
        {
            using var connection = database.Open();
            const string setParameter = "insert into jobparameter (jobid, name, value) values (@JobId, @Name, @Value)";

            // Each argument differs from what its helper was built for: an int JobId instead of a
            // long, one object where a sequence is taken, properties in another order, and an
            // anonymous object where a FetchedJob is taken. Each call fails with
            // InvalidCastException.
            Assert.Throws<InvalidCastException>(() => connection.Execute4(setParameter, new { JobId = 1, Name = "a", Value = "b" }, null, null, null));
            Assert.Throws<InvalidCastException>(() => connection.Execute1(setParameter, new { JobId = 1L, Name = "a", Value = "b" }, null, null, null));
            // ToList forces the enumeration, so the cast actually runs inside Assert.Throws.
            Assert.Throws<InvalidCastException>(() => connection.Query17("select value from set where key = @Key limit @Limit offset @Offset", new { Key = "a", Offset = 0, Limit = 1 }, null, true, null, null).ToList());
            Assert.Throws<InvalidCastException>(() => connection.QuerySingleOrDefault23("update jobqueue set fetchedat = null where id = @Id", new { Id = 1L, UpdateCount = 0 }, null, null, null));
            // jobparameter is still empty, so neither insert reached the table.
            Assert.Equal(0L, database.Scalar("select count(*) from jobparameter"));
        }

        [Fact]
        public void ColumnsOfAnotherTypeAreConvertedAndUnknownColumnsSkipped()
        {
            var id = (long)database.Scalar("insert into hash (key, field, value) values ($1, $2, null) returning id", "converted", "a");
            var queueId = (long)database.Scalar("insert into jobqueue (jobid, queue, updatecount) values ($1, $2, $3) returning id", 7L, "converted", 4);
            using var connection = database.Open();

            // id comes back as integer and is widened into the long Id. The extra column has no
            // property and is skipped, and a null value becomes a null string.
            var hash = connection.Query10("select id::integer as id, 'unused' as extra, key, field, value, expireat from hash where key = @Key", new { Key = "converted" }, null, true, null, null).Single();
            // jobid comes back as integer and is widened to long, while updatecount comes back as
            // bigint and lands in the int UpdateCount as 4.
            var fetched = connection.QuerySingleOrDefault22("select id, jobid::integer as jobid, queue, fetchedat, updatecount::bigint as updatecount from jobqueue where queue = any(@Queues)", new { Queues = new List<string> { "converted" } }, null, null, null);

            Assert.Equal((id, "converted", "a", null, (DateTime?)null), (hash.Id, hash.Key, hash.Field, hash.Value, hash.ExpireAt));
            Assert.Equal((queueId, 7L, 4, (DateTime?)null), (fetched.Id, fetched.JobId, fetched.UpdateCount, fetched.FetchedAt));
        }
    }
}
