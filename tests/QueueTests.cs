/*
 * Checks the queue helpers: enqueueing, fetching the next waiting row from a list of queues,
 * requeueing guarded by updatecount, and the reads of queue names, counts and pages. A queue row
 * is waiting while its fetchedat is null. Enqueue seeds rows either waiting or already fetched.
 * Each test uses its own queue names, so rows from other tests in the shared schema stay out of
 * its results. Job ids are plain numbers here, and no job rows are created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper.AOT;
using Hangfire.PostgreSql;
using Xunit;

namespace Backend.Tests
{
    public class QueueTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// The inner select locks the lowest waiting id in any listed queue, and skip locked passes
        /// over rows another transaction holds. The update marks that row fetched and adds one to
        /// updatecount, and returning hands back the changed row.
        /// </summary>
        private const string Fetch = "update jobqueue set fetchedat = now(), updatecount = updatecount + 1 where id = (select id from jobqueue where queue = any(@Queues) and fetchedat is null order by id limit 1 for update skip locked) returning id, jobid, queue, fetchedat, updatecount";
        /// <summary>
        /// The row changes only while its updatecount still equals the one the caller holds. The
        /// change itself bumps the count, so a second call with the same object matches nothing.
        /// </summary>
        private const string Requeue = "update jobqueue set fetchedat = null, updatecount = updatecount + 1 where id = @Id and updatecount = @UpdateCount returning id, jobid, queue, fetchedat, updatecount";

        private readonly DatabaseFixture database;

        public QueueTests(DatabaseFixture database) => this.database = database;

        /// <summary>
        /// Puts a queue row in, fetched when fetchedAt is given, and gives back its id.
        /// </summary>
        private long Enqueue(long jobId, string queue, DateTime? fetchedAt = null, int updateCount = 0) =>
            (long)database.Scalar("insert into jobqueue (jobid, queue, fetchedat, updatecount) values ($1, $2, $3, $4) returning id", jobId, queue, fetchedAt, updateCount);

        [Fact]
        public void Execute20EnqueuesJobs()
        {
            using var connection = database.Open();

            var first = connection.Execute20("insert into jobqueue (jobid, queue) values (@JobId, @Queue)", new { JobId = 20L, Queue = "enqueue-a" }, null, null, null);
            var second = connection.Execute20("insert into jobqueue (jobid, queue) values (@JobId, @Queue)", new { JobId = 21L, Queue = "enqueue-b" }, null, null, null);

            Assert.Equal((1, 1), (first, second));
            // New rows wait with no fetchedat and an updatecount of 0.
            Assert.Equal("20 enqueue-a 0, 21 enqueue-b 0", database.Scalar("select string_agg(jobid || ' ' || queue || ' ' || updatecount, ', ' order by id) from jobqueue where queue in ($1, $2) and fetchedat is null", "enqueue-a", "enqueue-b"));
        }

        [Fact]
        public void QuerySingleOrDefault22FetchesTheNextJobFromAListOfQueues()
        {
            var first = Enqueue(1, "fetch-b");
            Enqueue(2, "fetch-c");
            var second = Enqueue(3, "fetch-a");
            // This row is already fetched, so no fetch may return it.
            Enqueue(4, "fetch-a", DateTime.UtcNow);
            using var connection = database.Open();
            var queues = new { Queues = new List<string> { "fetch-a", "fetch-b" } };

            // For example, fetch-c isn't listed and job 4 is already fetched. So the two fetches
            // return job 1, then job 3, in id order across both queues, each with updatecount 1,
            // and a third fetch finds nothing.
            var fetched = new[] { connection.QuerySingleOrDefault22(Fetch, queues, null, null, null), connection.QuerySingleOrDefault22(Fetch, queues, null, null, null) };

            Assert.Equal(new[] { (first, 1L, "fetch-b", 1), (second, 3L, "fetch-a", 1) }, fetched.Select(job => (job.Id, job.JobId, job.Queue, job.UpdateCount)));
            // FetchedAt comes from the database's now(), so it is only checked to lie within a
            // minute of the test's clock.
            Assert.All(fetched, job => Assert.InRange(job.FetchedAt.Value, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1)));
            Assert.Null(connection.QuerySingleOrDefault22(Fetch, queues, null, null, null));
        }

        [Fact]
        public void QuerySingleOrDefault23ChangesAFetchedRowOnlyWhileItIsAsFetched()
        {
            var fetchedAt = new DateTime(2026, 7, 8, 9, 10, 11, DateTimeKind.Utc);
            var job = new PostgreSqlJobQueue.FetchedJob { JobId = 5, Queue = "requeue", FetchedAt = fetchedAt, UpdateCount = 1 };
            // The row is stored exactly as the object describes, so the object itself can be
            // passed back as the parameter with a matching Id and UpdateCount.
            job.Id = Enqueue(job.JobId, job.Queue, fetchedAt, job.UpdateCount);
            using var connection = database.Open();

            var requeued = connection.QuerySingleOrDefault23(Requeue, job, null, null, null);
            // The first call moved updatecount to 2, so the same object with UpdateCount 1 no
            // longer matches and gives null.
            var stale = connection.QuerySingleOrDefault23(Requeue, job, null, null, null);

            Assert.Equal((job.Id, 5L, "requeue", (DateTime?)null, 2), (requeued.Id, requeued.JobId, requeued.Queue, requeued.FetchedAt, requeued.UpdateCount));
            Assert.Null(stale);
        }

        [Fact]
        public void Query25ListsTheQueueNames()
        {
            Enqueue(1, "names-b");
            Enqueue(2, "names-a");
            Enqueue(3, "names-b");
            using var connection = database.Open();

            // distinct collapses the two names-b rows, and other tests' queues are filtered out
            // below.
            var queues = connection.Query25("select distinct queue from jobqueue order by queue", null, null, true, null, null);

            Assert.Equal(new[] { "names-a", "names-b" }, queues.Where(queue => queue.StartsWith("names-")));
        }

        [Fact]
        public void Query26CountsAQueuesEnqueuedAndFetchedJobs()
        {
            Enqueue(1, "counts");
            Enqueue(2, "counts");
            Enqueue(3, "counts", DateTime.UtcNow);
            Enqueue(4, "counts-other");
            using var connection = database.Open();

            // Rows are split by whether fetchedat is set, and counts-other is excluded by the
            // queue filter. The aggregate yields one row, hence Single.
            var counts = connection.Query26("select count(*) filter (where fetchedat is null) as enqueuedcount, count(*) filter (where fetchedat is not null) as fetchedcount from jobqueue where queue = @Queue", new { Queue = "counts" }, null, true, null, null).Single();

            Assert.Equal((2L, 1L), (counts.EnqueuedCount, counts.FetchedCount));
        }

        [Fact]
        public void Query27PagesAQueuesWaitingJobIds()
        {
            Enqueue(31, "page");
            Enqueue(32, "page", DateTime.UtcNow);
            Enqueue(33, "page");
            Enqueue(34, "page");
            Enqueue(35, "page");
            using var connection = database.Open();

            // For example, the waiting rows in id order hold jobs 31, 33, 34 and 35, since 32 is
            // fetched. Offset 1 skips 31, and limit 2 gives 33 and 34.
            var jobIds = connection.Query27("select jobid from jobqueue where queue = @Queue and fetchedat is null order by id offset @Offset limit @Limit", new { Queue = "page", Offset = 1, Limit = 2 }, null, true, null, null);

            Assert.Equal(new[] { 33L, 34L }, jobIds);
        }
    }
}
