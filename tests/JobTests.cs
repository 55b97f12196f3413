/*
 * Checks the job helpers: creating jobs, reading a job with or without its state, setting and
 * reading job parameters, and counting and paging jobs by state name. CreateJob seeds jobs through
 * plain SQL, all with the same invocation data and creation time. Given a state name, it also adds
 * a state row that the job points at, so each test builds exactly the mix of states it needs. Each
 * state name is used by one test only, so counts and pages by state name aren't disturbed by rows
 * that other tests leave in the shared schema.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper.AOT;
using Xunit;

namespace Backend.Tests
{
    public class JobTests : IClassFixture<DatabaseFixture>
    {
        private const string InsertJob = "insert into job (invocationdata, arguments, createdat, expireat) values (@InvocationData, @Arguments, @CreatedAt, @ExpireAt) returning id";
        /// <summary>
        /// The left join keeps jobs that have no state, and callers append their own where, order
        /// and limit clauses.
        /// </summary>
        private const string SelectJob = "select j.id, j.invocationdata, j.arguments, j.createdat, j.expireat, s.name as statename, s.reason as statereason, s.data as statedata from job j left join state s on s.id = j.stateid";
        /// <summary>
        /// Upserts by job id and name, so setting a parameter again replaces its value and counts
        /// one row.
        /// </summary>
        private const string SetParameter = "insert into jobparameter (jobid, name, value) values (@JobId, @Name, @Value) on conflict (jobid, name) do update set value = excluded.value";
        /// <summary>
        /// A fixed UTC time, so the value read back from createdat can be compared with it for
        /// equality.
        /// </summary>
        private static readonly DateTime CreatedAt = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);

        private readonly DatabaseFixture database;

        public JobTests(DatabaseFixture database) => this.database = database;

        /// <summary>
        /// Puts a job in, and with a state name also a state row that the job points at.
        /// </summary>
        private long CreateJob(string arguments, string stateName = null)
        {
            // Jobs made here get no expiry.
            var jobId = (long)database.Scalar("insert into job (invocationdata, arguments, createdat) values ($1, $2, $3) returning id", "call", arguments, CreatedAt);
            if (stateName != null)
            {
                // The state row goes in first to get its id. The job is then pointed at it, and
                // statename is copied onto the job, because the count and paging queries filter on
                // job.statename rather than on the joined state.
                var stateId = (long)database.Scalar("insert into state (jobid, name, reason, createdat, data) values ($1, $2, $3, $4, $5) returning id", jobId, stateName, "because", CreatedAt, "{}");
                database.Scalar("update job set stateid = $1, statename = $2 where id = $3", stateId, stateName, jobId);
            }
            return jobId;
        }

        [Fact]
        public void QuerySingle0CreatesJobsAndReturnsTheirIds()
        {
            using var connection = database.Open();

            var first = connection.QuerySingle0(InsertJob, new { InvocationData = "first", Arguments = "[1]", CreatedAt, ExpireAt = CreatedAt.AddDays(1) }, null, null, null);
            var second = connection.QuerySingle0(InsertJob, new { InvocationData = "second", Arguments = "[2]", CreatedAt, ExpireAt = CreatedAt.AddDays(2) }, null, null, null);

            // Each insert returns its own generated id.
            Assert.NotEqual(first, second);
            Assert.Equal("first [1]", database.Scalar("select invocationdata || ' ' || arguments from job where id = $1", first));
            Assert.Equal(CreatedAt, database.Scalar("select createdat from job where id = $1", second));
            Assert.Equal(CreatedAt.AddDays(2), database.Scalar("select expireat from job where id = $1", second));
        }

        [Fact]
        public void QuerySingleOrDefault2ReadsAJobWithItsState()
        {
            var enqueued = CreateJob("[1]", "Enqueued");
            var stateless = CreateJob("[2]");
            using var connection = database.Open();

            var job = connection.QuerySingleOrDefault2(SelectJob + " where j.id = @Id", new { Id = enqueued }, null, null, null);
            var other = connection.QuerySingleOrDefault2(SelectJob + " where j.id = @Id", new { Id = stateless }, null, null, null);
            // No job has id -1, so the helper gives null instead of throwing.
            var missing = connection.QuerySingleOrDefault2(SelectJob + " where j.id = @Id", new { Id = -1L }, null, null, null);

            Assert.Equal((enqueued, "call", "[1]", CreatedAt), (job.Id, job.InvocationData, job.Arguments, job.CreatedAt));
            Assert.Equal(("Enqueued", "because", "{}"), (job.StateName, job.StateReason, job.StateData));
            // A job without state still comes back, with a null state name from the left join.
            Assert.Equal((stateless, "[2]", null), (other.Id, other.Arguments, other.StateName));
            Assert.Null(missing);
        }

        [Fact]
        public void QuerySingleOrDefault3ReadsAJobsCurrentState()
        {
            var processing = CreateJob("[1]", "Processing");
            var stateless = CreateJob("[2]");
            using var connection = database.Open();
            const string sql = "select s.jobid, s.name, s.reason, s.createdat, s.data from state s join job j on j.stateid = s.id where j.id = @JobId";

            var state = connection.QuerySingleOrDefault3(sql, new { JobId = processing }, null, null, null);

            Assert.Equal((processing, "Processing", "because", CreatedAt, "{}"), (state.JobId, state.Name, state.Reason, state.CreatedAt, state.Data));
            // The inner join on stateid finds nothing for a job without state, so the result is
            // null.
            Assert.Null(connection.QuerySingleOrDefault3(sql, new { JobId = stateless }, null, null, null));
        }

        [Fact]
        public void Execute1AndExecute4SetJobParameters()
        {
            var jobId = CreateJob("[1]");
            using var connection = database.Open();

            // Execute1 takes a sequence of parameter objects and returns the total of rows
            // affected, 2 here. Execute4 then overwrites RetryCount with 1 through the same upsert
            // and reports one row.
            var several = connection.Execute1(SetParameter, new object[] { new { JobId = jobId, Name = "Culture", Value = "en-US" }, new { JobId = jobId, Name = "RetryCount", Value = "0" } }, null, null, null);
            var one = connection.Execute4(SetParameter, new { JobId = jobId, Name = "RetryCount", Value = "1" }, null, null, null);

            Assert.Equal((2, 1), (several, one));
            // Culture keeps its first value, and RetryCount holds the later one.
            Assert.Equal("Culture=en-US RetryCount=1", database.Scalar("select string_agg(name || '=' || value, ' ' order by name) from jobparameter where jobid = $1", jobId));
        }

        [Fact]
        public void QuerySingleOrDefault5ReadsAJobParameter()
        {
            var jobId = CreateJob("[1]");
            database.Scalar("insert into jobparameter (jobid, name, value) values ($1, $2, $3), ($1, $4, $5)", jobId, "Culture", "en-US", "RetryCount", "3");
            using var connection = database.Open();
            const string sql = "select value from jobparameter where jobid = @Id and name = @Name";

            Assert.Equal("3", connection.QuerySingleOrDefault5(sql, new { Id = jobId, Name = "RetryCount" }, null, null, null));
            Assert.Equal("en-US", connection.QuerySingleOrDefault5(sql, new { Id = jobId, Name = "Culture" }, null, null, null));
            // A name the job has no parameter for gives null.
            Assert.Null(connection.QuerySingleOrDefault5(sql, new { Id = jobId, Name = "Missing" }, null, null, null));
        }

        [Fact]
        public void Query30ReadsJobsByTheirIds()
        {
            var first = CreateJob("[1]", "Succeeded");
            var second = CreateJob("[2]");
            CreateJob("[3]");
            using var connection = database.Open();

            // The id list is bound as one array parameter and matched with any, so the third job
            // is left out.
            var jobs = connection.Query30(SelectJob + " where j.id = any(@JobIds) order by j.id", new { JobIds = new List<long> { first, second } }, null, true, null, null).ToList();

            // Only the first job has a state, so the second tuple carries a null state name.
            Assert.Equal(new[] { (first, "[1]", "Succeeded"), (second, "[2]", null) }, jobs.Select(job => (job.Id, job.Arguments, job.StateName)));
        }

        [Fact]
        public void QuerySingle31CountsTheJobsInAState()
        {
            CreateJob("[1]", "Scheduled");
            CreateJob("[2]", "Scheduled");
            CreateJob("[3]", "Awaiting");
            using var connection = database.Open();

            // Only the two Scheduled jobs count; the Awaiting one is left out.
            Assert.Equal(2, connection.QuerySingle31("select count(*) from job where statename = @StateName", new { StateName = "Scheduled" }, null, null, null));
        }

        [Fact]
        public void Query32PagesTheJobsInAState()
        {
            var jobs = new[] { CreateJob("[1]", "Failed"), CreateJob("[2]", "Failed"), CreateJob("[3]", "Failed"), CreateJob("[4]", "Deleted") };
            using var connection = database.Open();

            // For example, the Failed jobs in descending id order are jobs[2], jobs[1], jobs[0].
            // Offset 1 skips jobs[2], and limit 2 keeps the other two. The Deleted job is filtered
            // out by its state name.
            var page = connection.Query32(SelectJob + " where j.statename = @StateName order by j.id desc limit @Limit offset @Offset", new { StateName = "Failed", Limit = 2, Offset = 1 }, null, true, null, null);

            Assert.Equal(new[] { (jobs[1], "[2]", "Failed"), (jobs[0], "[1]", "Failed") }, page.Select(job => (job.Id, job.Arguments, job.StateName)));
        }
    }
}
