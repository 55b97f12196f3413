/*
 * Every step runs on the one connection opened from PG_CONNECTION_STRING, and the schema script
 * runs first, before any job, parameter or queue row is written. Each argument goes through three
 * writes in a fixed order: the job insert, which returns its id, then the parameter upsert and the
 * queue insert, both keyed by that id. The fetch loop then takes one waiting row per round until a
 * fetch comes back empty, and only after that are the counts read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Dapper.AOT;
using Npgsql;

// Goes through a job's life with the library's helpers: it creates one job per argument, sets its
// parameters and enqueues it, fetches the queue empty, reading each job back, and prints the
// queue's counts. Usage: Example [QUEUE [ARG...]]
var queue = args.Length > 0 ? args[0] : "default";
// With no arguments the queue is "default". With only a queue name the two default arguments are
// used, so at least one job is always created.
var jobArguments = args.Length > 1 ? args[1..] : new[] { "first", "second" };

// The using declaration keeps this connection open to the end of the program, and every helper
// call below shares it.
using var connection = new NpgsqlConnection(Environment.GetEnvironmentVariable("PG_CONNECTION_STRING"));
connection.Open();
// schema.sql is read from the program's output directory, so it has to be copied there at build.
connection.Execute13(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")), null, null, null, null);

foreach (var argument in jobArguments)
{
    // One timestamp feeds both columns, so expireat is exactly one day after createdat.
    var createdAt = DateTime.UtcNow;
    // The insert returns the new id as its one row, and that value keys the parameter and queue
    // rows below.
    var jobId = connection.QuerySingle0(
        "insert into job (invocationdata, arguments, createdat, expireat) values (@InvocationData, @Arguments, @CreatedAt, @ExpireAt) returning id",
        new { InvocationData = "Example.Work", Arguments = argument, CreatedAt = createdAt, ExpireAt = createdAt.AddDays(1) }, null, null, null);
    Console.WriteLine($"created job {jobId} with arguments {argument}");

    // Both parameter objects go through one call, and the printed number is the total of rows
    // affected. The on conflict clause makes a rerun overwrite Culture and RetryCount instead of
    // failing.
    var parameters = connection.Execute1(
        "insert into jobparameter (jobid, name, value) values (@JobId, @Name, @Value) on conflict (jobid, name) do update set value = excluded.value",
        new object[] { new { JobId = jobId, Name = "Culture", Value = "en-US" }, new { JobId = jobId, Name = "RetryCount", Value = "0" } }, null, null, null);
    Console.WriteLine($"set {parameters} parameters on job {jobId}");

    // The queue row is inserted with no fetchedat, which is what lets the fetch below pick it up.
    var enqueued = connection.Execute20("insert into jobqueue (jobid, queue) values (@JobId, @Queue)", new { JobId = jobId, Queue = queue }, null, null, null);
    Console.WriteLine($"enqueued job {jobId} on queue {queue} ({enqueued} row)");
}

// The loop ends only when a fetch finds no waiting row in this queue.
while (true)
{
    // The inner select takes the lowest-id waiting row, and skip locked passes over rows that
    // another session holds. The outer update marks that row fetched and bumps updatecount. With
    // no waiting row nothing is returned and the helper gives null.
    var fetched = connection.QuerySingleOrDefault22(
        "update jobqueue set fetchedat = now(), updatecount = updatecount + 1 where id = (select id from jobqueue where queue = any(@Queues) and fetchedat is null order by id limit 1 for update skip locked) returning id, jobid, queue, fetchedat, updatecount",
        new { Queues = new List<string> { queue } }, null, null, null);
    if (fetched == null)
    {
        Console.WriteLine($"queue {queue} is empty");
        break;
    }
    Console.WriteLine($"fetched job {fetched.JobId} from queue {fetched.Queue} at {fetched.FetchedAt:u}");

    // The left join still returns a job that has no state row, with null state columns.
    var job = connection.QuerySingleOrDefault2(
        "select j.id, j.invocationdata, j.arguments, j.createdat, j.expireat, s.name as statename, s.reason as statereason, s.data as statedata from job j left join state s on s.id = j.stateid where j.id = @Id",
        new { Id = fetched.JobId }, null, null, null);
    Console.WriteLine($"read job {job.Id}: {job.InvocationData} with arguments {job.Arguments}, created {job.CreatedAt:u}, expires {job.ExpireAt:u}");

    // RetryCount was set to 0 above, so this prints 0. A missing parameter row would give null.
    var retryCount = connection.QuerySingleOrDefault5(
        "select value from jobparameter where jobid = @Id and name = @Name", new { Id = fetched.JobId, Name = "RetryCount" }, null, null, null);
    Console.WriteLine($"read parameter RetryCount of job {fetched.JobId}: {retryCount}");
}

// Fetched rows are not deleted, so after the drain every job of this run counts as fetched. For
// example, the two default arguments on a fresh queue give 0 enqueued and 2 fetched.
foreach (var counts in connection.Query26(
    "select count(*) filter (where fetchedat is null) as enqueuedcount, count(*) filter (where fetchedat is not null) as fetchedcount from jobqueue where queue = @Queue",
    new { Queue = queue }, null, true, null, null))
{
    Console.WriteLine($"queue {queue}: {counts.EnqueuedCount} enqueued, {counts.FetchedCount} fetched");
}
