using System;
using Dapper.AOT;
using Xunit;

namespace Backend.Tests
{
    public class JobTests : IClassFixture<DatabaseFixture>
    {
        private readonly DatabaseFixture database;

        public JobTests(DatabaseFixture database) => this.database = database;

        [Fact]
        public void QuerySingle0CreatesJobsAndReturnsTheirIds()
        {
            using var connection = database.Open();
            var createdAt = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            const string insert = "insert into job (invocationdata, arguments, createdat, expireat) values (@InvocationData, @Arguments, @CreatedAt, @ExpireAt) returning id";

            var first = connection.QuerySingle0(insert, new { InvocationData = "first", Arguments = "[1]", CreatedAt = createdAt, ExpireAt = createdAt.AddDays(1) }, null, null, null);
            var second = connection.QuerySingle0(insert, new { InvocationData = "second", Arguments = "[2]", CreatedAt = createdAt, ExpireAt = createdAt.AddDays(2) }, null, null, null);

            Assert.NotEqual(first, second);
            using var command = connection.CreateCommand();
            command.CommandText = "select invocationdata, arguments, createdat, expireat from job where id = @id";
            command.Parameters.AddWithValue("id", second);
            using var reader = command.ExecuteReader();
            Assert.True(reader.Read());
            Assert.Equal("second", reader.GetString(0));
            Assert.Equal("[2]", reader.GetString(1));
            Assert.Equal(createdAt, reader.GetDateTime(2));
            Assert.Equal(createdAt.AddDays(2), reader.GetDateTime(3));
        }
    }
}
