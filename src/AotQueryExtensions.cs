using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Dapper.AOT
{
    /// <summary>
    /// No method here reads its commandType argument. Most pass default(CommandType) to Command,
    /// while Execute21 and ExecuteAsync24 pass CommandType.Text. The Query methods also leave
    /// buffered unread and always call QueryBuffered. A null commandTimeout becomes 0 through
    /// GetValueOrDefault before it reaches Command.
    /// </summary>
    internal static class AotQueryExtensions
    {
        /// <summary>
        /// Binds InvocationData, Arguments, CreatedAt and ExpireAt through NewJobCommandFactory,
        /// its only user, and reads the result as a long through the inbuilt Value&lt;long&gt; row
        /// factory. The result type is a plain long, so there is no null available to stand for a
        /// missing row.
        /// </summary>
        internal static long QuerySingle0(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            // The factory passed here has no instance fields, so one static instance serves every
            // call, and the command carries whatever per-call state exists.
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), NewJobCommandFactory.Instance);
            // QuerySingle is used here, not the OrDefault form that many other methods in this
            // class use, so the statement has no fallback value to return and is expected to
            // produce exactly one row.
            return command.QuerySingle<global::System.Int64>(param, RowFactory.Inbuilt.Value<global::System.Int64>());
        }

        /// <summary>
        /// Maps result columns onto nine SqlJob properties using eighteen tokens. Tokens 0 to 8
        /// read through the typed DbDataReader getter when the column's reported type matches the
        /// property. Tokens 9 to 17 are the matching direct token plus 9 and convert through
        /// GetValue. The private constructor leaves Instance as the only object of this class.
        /// </summary>
        private sealed class SqlJobRowFactory : RowFactory<global::Hangfire.PostgreSql.Entities.SqlJob>
        {
            public static readonly SqlJobRowFactory Instance = new SqlJobRowFactory();
            private SqlJobRowFactory() { }

            /// <summary>
            /// Fills the token span that Read later consumes, one token per column. The loop walks
            /// tokens.Length columns starting at columnOffset, so token i always describes column
            /// columnOffset + i. Only names and reported types are inspected here; no row values
            /// are read.
            /// </summary>
            public override object? Tokenize(DbDataReader reader, Span<int> tokens, int columnOffset)
            {
                for (int i = 0; i < tokens.Length; i++)
                {
                    // -1 means the column matches no property. No case in Read handles -1, so such
                    // a column is skipped, while the offset still moves past it.
                    int token = -1;
                    // The column name picks the property, and the reported field type below picks
                    // between the direct token and the converted one.
                    var name = reader.GetName(columnOffset);
                    var type = reader.GetFieldType(columnOffset);
                    // The hash switch narrows each column to at most one candidate name. Every
                    // case then confirms with NormalizedEquals against a literal, so a different
                    // name that lands on the same hash value still ends up as -1.
                    switch (NormalizedHash(name))
                    {
                        case 926444256:
                        if (NormalizedEquals(name, "id"))
                        {
                            // Worked case: an id column reported as Int64 gets token 0 and is read
                            // with GetInt64. If the provider reports another type, for example
                            // Int32, the column gets token 9 and Read converts it through
                            // GetValue<long>.
                            token = type == typeof(global::System.Int64) ? 0 : 9;
                        }
                        break;
                        case 3410680251:
                        if (NormalizedEquals(name, "invocationdata"))
                        {
                            // invocationdata reported as string gets 1; any other reported type
                            // gets 10, and Read then takes the value through GetValue<string>
                            // after the same IsDBNull test.
                            token = type == typeof(string) ? 1 : 10;
                        }
                        break;
                        case 2793611570:
                        if (NormalizedEquals(name, "statereason"))
                        {
                            token = type == typeof(string) ? 7 : 16;
                        }
                        break;
                        case 1627218039:
                        if (NormalizedEquals(name, "fetchedat"))
                        {
                            // fetchedat maps to FetchedAt. Read treats FetchedAt as nullable, so
                            // both its direct token 5 and its converted token 14 test IsDBNull
                            // before reading.
                            token = type == typeof(global::System.DateTime) ? 5 : 14;
                        }
                        break;
                        case 365500078:
                        if (NormalizedEquals(name, "createdat"))
                        {
                            // createdat gets 3 when the column is reported as DateTime, otherwise
                            // 12. Unlike fetchedat and expireat, Read applies no IsDBNull test to
                            // either of these tokens.
                            token = type == typeof(global::System.DateTime) ? 3 : 12;
                        }
                        break;
                        case 693225631:
                        if (NormalizedEquals(name, "arguments"))
                        {
                            token = type == typeof(string) ? 2 : 11;
                        }
                        break;
                        case 832248726:
                        if (NormalizedEquals(name, "statedata"))
                        {
                            token = type == typeof(string) ? 8 : 17;
                        }
                        break;
                        case 2462724181:
                        if (NormalizedEquals(name, "statename"))
                        {
                            token = type == typeof(string) ? 6 : 15;
                        }
                        break;
                        case 2107684727:
                        if (NormalizedEquals(name, "expireat"))
                        {
                            token = type == typeof(global::System.DateTime) ? 4 : 13;
                        }
                        break;
                    }
                    // The token is written and the offset is advanced for every column, matched or
                    // not, which keeps the span aligned one-to-one with the columns Read will
                    // visit.
                    tokens[i] = token;
                    columnOffset++;
                }
                // Null is returned as the state object. Read never reads its state parameter, so
                // the tokens are the only thing passed from this step to Read.
                return null;
            }

            /// <summary>
            /// Builds one SqlJob per row by replaying the tokens in column order. A property whose
            /// column is absent keeps whatever value the SqlJob constructor gives it. If two
            /// columns map to the same property, for example two id columns that are both tokenized
            /// as 0, the later column's value overwrites the earlier one.
            /// </summary>
            public override global::Hangfire.PostgreSql.Entities.SqlJob Read(DbDataReader reader, ReadOnlySpan<int> tokens, int columnOffset, object? state)
            {
                var obj = new global::Hangfire.PostgreSql.Entities.SqlJob();
                // Reading with ref readonly takes each token in place from the span. The offset
                // advances by one per token, just as in Tokenize, so each token is applied to the
                // same column it was computed from.
                foreach (ref readonly var token in tokens)
                {
                    switch (token)
                    {
                        case 0:
                        // Id is read with no IsDBNull test, as CreatedAt is below. The string
                        // properties and the DateTime? properties, ExpireAt and FetchedAt, test
                        // IsDBNull first and store null or default(DateTime?) instead.
                        obj.Id = reader.GetInt64(columnOffset);
                        break;
                        case 9:
                        // This is the converted path, for an id column whose reported type is not
                        // Int64. GetValue<long> performs the conversion that GetInt64 would not.
                        obj.Id = GetValue<global::System.Int64>(reader, columnOffset);
                        break;
                        case 1:
                        // IsDBNull is tested before either getter, so a NULL column leaves
                        // InvocationData null and GetString is never called on it.
                        obj.InvocationData = reader.IsDBNull(columnOffset) ? null : reader.GetString(columnOffset);
                        break;
                        case 10:
                        obj.InvocationData = reader.IsDBNull(columnOffset) ? null : GetValue<string>(reader, columnOffset);
                        break;
                        case 2:
                        obj.Arguments = reader.IsDBNull(columnOffset) ? null : reader.GetString(columnOffset);
                        break;
                        case 11:
                        obj.Arguments = reader.IsDBNull(columnOffset) ? null : GetValue<string>(reader, columnOffset);
                        break;
                        case 3:
                        obj.CreatedAt = reader.GetDateTime(columnOffset);
                        break;
                        case 12:
                        obj.CreatedAt = GetValue<global::System.DateTime>(reader, columnOffset);
                        break;
                        case 4:
                        // For a NULL column ExpireAt gets default(DateTime?), which is null.
                        // Otherwise the DateTime that was read is lifted to DateTime?.
                        obj.ExpireAt = reader.IsDBNull(columnOffset) ? default(global::System.DateTime?) : reader.GetDateTime(columnOffset);
                        break;
                        case 13:
                        obj.ExpireAt = reader.IsDBNull(columnOffset) ? default(global::System.DateTime?) : GetValue<global::System.DateTime>(reader, columnOffset);
                        break;
                        case 5:
                        obj.FetchedAt = reader.IsDBNull(columnOffset) ? default(global::System.DateTime?) : reader.GetDateTime(columnOffset);
                        break;
                        case 14:
                        obj.FetchedAt = reader.IsDBNull(columnOffset) ? default(global::System.DateTime?) : GetValue<global::System.DateTime>(reader, columnOffset);
                        break;
                        case 6:
                        obj.StateName = reader.IsDBNull(columnOffset) ? null : reader.GetString(columnOffset);
                        break;
                        case 15:
                        obj.StateName = reader.IsDBNull(columnOffset) ? null : GetValue<string>(reader, columnOffset);
                        break;
                        case 7:
                        obj.StateReason = reader.IsDBNull(columnOffset) ? null : reader.GetString(columnOffset);
                        break;
                        case 16:
                        obj.StateReason = reader.IsDBNull(columnOffset) ? null : GetValue<string>(reader, columnOffset);
                        break;
                        case 8:
                        obj.StateData = reader.IsDBNull(columnOffset) ? null : reader.GetString(columnOffset);
                        break;
                        case 17:
                        obj.StateData = reader.IsDBNull(columnOffset) ? null : GetValue<string>(reader, columnOffset);
                        break;
                    }
                    // The offset advances after every token, including -1 tokens that match no
                    // case, so later columns keep their correct positions.
                    columnOffset++;
                }
                return obj;
            }
        }

        /// <summary>
        /// Binds up to four input parameters from an argument shaped as InvocationData and
        /// Arguments as strings, followed by CreatedAt and ExpireAt as DateTime. QuerySingle0 is
        /// its only user.
        /// </summary>
        private sealed class NewJobCommandFactory : CommandFactory<object?>
        {
            /// <summary>
            /// For each name that Include accepts, this creates a parameter on the command, names
            /// it, sets its DbType and input direction, fills its value and adds it to the
            /// collection. A name that Include rejects for this command text and command type is
            /// never added.
            /// </summary>
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                // The static lambda captures nothing and supplies the anonymous type that Cast
                // returns. C# treats anonymous types with the same property names, types and order
                // in one assembly as one type, so an argument built elsewhere with exactly this
                // shape is that same type.
                var typed = Cast(args, static () => new { InvocationData = default(string), Arguments = default(string), CreatedAt = default(global::System.DateTime), ExpireAt = default(global::System.DateTime) });
                // The parameter collection, command text and command type are read once here and
                // reused by every Include check below.
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                // One DbParameter variable is reused across the blocks, because each block assigns
                // a fresh CreateParameter result before touching it.
                DbParameter p;
                var ctype = cmd.CommandType;
                // Include decides for each name from the command text and command type.
                // UpdateParameters repeats the same decision, so its by-name lookups only ask for
                // parameters this method creates.
                if (Include(sql, ctype, "InvocationData"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "InvocationData";
                    // Strings are typed DbType.String and filled through SetValueWithDefaultSize,
                    // while the two DateTime fields below get DbType.DateTime and a value from
                    // AsValue.
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.InvocationData);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "Arguments"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Arguments";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.Arguments);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "CreatedAt"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "CreatedAt";
                    p.DbType = DbType.DateTime;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(typed.CreatedAt);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "ExpireAt"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "ExpireAt";
                    p.DbType = DbType.DateTime;
                    p.Direction = ParameterDirection.Input;
                    // ExpireAt is a plain DateTime in this shape, not DateTime?, so the argument
                    // has to carry an actual DateTime value for it.
                    p.Value = AsValue(typed.ExpireAt);
                    ps.Add(p);
                }
            }

            /// <summary>
            /// Refreshes values on parameters already in the collection instead of creating new
            /// ones, finding each one by name. Only Value is assigned, so name, DbType and
            /// direction stay as AddParameters set them.
            /// </summary>
            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { InvocationData = default(string), Arguments = default(string), CreatedAt = default(global::System.DateTime), ExpireAt = default(global::System.DateTime) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "InvocationData"))
                {
                    // Strings are assigned through AsValue here rather than
                    // SetValueWithDefaultSize, so this line sets Value and nothing else on the
                    // parameter.
                    ps["InvocationData"].Value = AsValue(typed.InvocationData);
                }
                if (Include(sql, ctype, "Arguments"))
                {
                    ps["Arguments"].Value = AsValue(typed.Arguments);
                }
                if (Include(sql, ctype, "CreatedAt"))
                {
                    ps["CreatedAt"].Value = AsValue(typed.CreatedAt);
                }
                if (Include(sql, ctype, "ExpireAt"))
                {
                    ps["ExpireAt"].Value = AsValue(typed.ExpireAt);
                }
            }
            /// <summary>
            /// CanPrepare is true for this factory. QueuesCommandFactory, KeysCommandFactory and
            /// JobIdsCommandFactory are the only factories here that leave CanPrepare to the base
            /// class.
            /// </summary>
            public override bool CanPrepare => true;

            /// <summary>
            /// This is the single shared instance. The class declares no instance fields, so the
            /// same object is handed to Command on every call to QuerySingle0.
            /// </summary>
            internal static readonly NewJobCommandFactory Instance = new NewJobCommandFactory();
        }

        /// <summary>
        /// param must be an object[], or the cast throws. Each element has to match
        /// JobParameterCommandFactory's shape (JobId, Name, Value), and the command is executed
        /// once per element. The return value is the combined affected-row count.
        /// </summary>
        internal static int Execute1(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            // A null param still passes the object[] cast, because a reference cast of null
            // succeeds, and it reaches Execute as a null array. The -1 is forwarded unchanged.
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), JobParameterCommandFactory.Instance);
            return command.Execute((object[])param, -1);
        }

        /// <summary>
        /// Binds JobId as Int64, and Name and Value as strings. Both Execute1 and Execute4 use it,
        /// so both callers have to build arguments with exactly this property order and these
        /// types.
        /// </summary>
        private sealed class JobParameterCommandFactory : CommandFactory<object?>
        {
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                // Worked case: new { JobId = 42L, Name = "Culture", Value = "en" } matches this
                // shape. Writing JobId = 42 without the L gives an int property instead, which is
                // a different anonymous type.
                var typed = Cast(args, static () => new { JobId = default(long), Name = default(string), Value = default(string) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "JobId"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "JobId";
                    // JobId is typed Int64 to match the long declared in the shape, so 42L is sent
                    // as a 64-bit integer.
                    p.DbType = DbType.Int64;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(typed.JobId);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "Name"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Name";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.Name);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "Value"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Value";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.Value);
                    ps.Add(p);
                }
            }

            /// <summary>
            /// Looks up JobId, Name and Value by the same names AddParameters gives them, with the
            /// same Include tests, so only parameters that were created are asked for.
            /// </summary>
            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { JobId = default(long), Name = default(string), Value = default(string) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "JobId"))
                {
                    ps["JobId"].Value = AsValue(typed.JobId);
                }
                if (Include(sql, ctype, "Name"))
                {
                    ps["Name"].Value = AsValue(typed.Name);
                }
                if (Include(sql, ctype, "Value"))
                {
                    ps["Value"].Value = AsValue(typed.Value);
                }
            }
            public override bool CanPrepare => true;

            internal static readonly JobParameterCommandFactory Instance = new JobParameterCommandFactory();
        }

        /// <summary>
        /// Looks up one job by a long Id, binding only Id through IdCommandFactory and mapping the
        /// row through SqlJobRowFactory. The OrDefault query form is used, so a missing row is not
        /// treated the way QuerySingle treats it.
        /// </summary>
        internal static global::Hangfire.PostgreSql.Entities.SqlJob QuerySingleOrDefault2(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), IdCommandFactory.Instance);
            // SqlJobRowFactory is shared with Query30 and Query32, so every SqlJob query maps columns
            // the same way.
            return command.QuerySingleOrDefault<global::Hangfire.PostgreSql.Entities.SqlJob>(param, SqlJobRowFactory.Instance);
        }

        /// <summary>
        /// Binds a single Int64 parameter named Id, and QuerySingleOrDefault2 is its only user. For
        /// example, new { Id = 7L } yields one parameter, Id = 7, when Include accepts the name.
        /// </summary>
        private sealed class IdCommandFactory : CommandFactory<object?>
        {
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Id = default(long) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Id"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Id";
                    p.DbType = DbType.Int64;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(typed.Id);
                    ps.Add(p);
                }
            }

            /// <summary>
            /// Refreshes Id alone, using the same Include test as AddParameters so the lookup by
            /// name stays in step with what was added.
            /// </summary>
            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Id = default(long) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Id"))
                {
                    ps["Id"].Value = AsValue(typed.Id);
                }
            }
            public override bool CanPrepare => true;

            internal static readonly IdCommandFactory Instance = new IdCommandFactory();
        }

        /// <summary>
        /// This returns null for no matching row. SqlState columns are mapped by SqlStateRowFactory.
        /// </summary>
        internal static global::Hangfire.PostgreSql.Entities.SqlState QuerySingleOrDefault3(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            // JobIdCommandFactory binds only JobId as Int64. SqlStateRowFactory then fills JobId,
            // Name, Reason, CreatedAt and Data from whichever of those columns the result set
            // contains.
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), JobIdCommandFactory.Instance);
            return command.QuerySingleOrDefault<global::Hangfire.PostgreSql.Entities.SqlState>(param, SqlStateRowFactory.Instance);
        }

        /// <summary>
        /// Maps five SqlState properties. The private constructor leaves Instance as the only
        /// object, and QuerySingleOrDefault3 is its only caller.
        /// </summary>
        private sealed class SqlStateRowFactory : RowFactory<global::Hangfire.PostgreSql.Entities.SqlState>
        {
            public static readonly SqlStateRowFactory Instance = new SqlStateRowFactory();
            private SqlStateRowFactory() { }

            /// <summary>
            /// This uses the same token scheme as SqlJobRowFactory, with 5 mapped properties.
            /// Tokens 0–4 are direct reads and 5–9 are converted reads.
            /// </summary>
            public override object? Tokenize(DbDataReader reader, Span<int> tokens, int columnOffset)
            {
                // Worked case: a jobid column reported as Int64 becomes 0 and is read with
                // GetInt64. A jobid of another reported type becomes 5, and Read converts it
                // through GetValue<long>.
                for (int i = 0; i < tokens.Length; i++)
                {
                    int token = -1;
                    var name = reader.GetName(columnOffset);
                    var type = reader.GetFieldType(columnOffset);
                    switch (NormalizedHash(name))
                    {
                        case 365500078:
                        if (NormalizedEquals(name, "createdat"))
                        {
                            token = type == typeof(global::System.DateTime) ? 3 : 8;
                        }
                        break;
                        case 2369371622:
                        if (NormalizedEquals(name, "name"))
                        {
                            // Token numbers only mean something inside their own factory. Here 1
                            // means Name, while in SqlJobRowFactory 1 means InvocationData, so one
                            // factory's tokens mean nothing to another factory's Read.
                            token = type == typeof(string) ? 1 : 6;
                        }
                        break;
                        case 4096603601:
                        if (NormalizedEquals(name, "jobid"))
                        {
                            token = type == typeof(global::System.Int64) ? 0 : 5;
                        }
                        break;
                        case 4171456025:
                        if (NormalizedEquals(name, "reason"))
                        {
                            token = type == typeof(string) ? 2 : 7;
                        }
                        break;
                        case 3631407781:
                        if (NormalizedEquals(name, "data"))
                        {
                            token = type == typeof(string) ? 4 : 9;
                        }
                        break;
                    }
                    tokens[i] = token;
                    columnOffset++;
                }
                return null;
            }

            /// <summary>
            /// JobId and CreatedAt are read with no IsDBNull test, while Name, Reason and Data
            /// store null when their column is NULL.
            /// </summary>
            public override global::Hangfire.PostgreSql.Entities.SqlState Read(DbDataReader reader, ReadOnlySpan<int> tokens, int columnOffset, object? state)
            {
                var obj = new global::Hangfire.PostgreSql.Entities.SqlState();
                // The offset advances once per token, keeping each token paired with the column it
                // was computed from, including columns tokenized as -1.
                foreach (ref readonly var token in tokens)
                {
                    switch (token)
                    {
                        case 0:
                        obj.JobId = reader.GetInt64(columnOffset);
                        break;
                        case 5:
                        obj.JobId = GetValue<global::System.Int64>(reader, columnOffset);
                        break;
                        case 1:
                        obj.Name = reader.IsDBNull(columnOffset) ? null : reader.GetString(columnOffset);
                        break;
                        case 6:
                        obj.Name = reader.IsDBNull(columnOffset) ? null : GetValue<string>(reader, columnOffset);
                        break;
                        case 2:
                        obj.Reason = reader.IsDBNull(columnOffset) ? null : reader.GetString(columnOffset);
                        break;
                        case 7:
                        obj.Reason = reader.IsDBNull(columnOffset) ? null : GetValue<string>(reader, columnOffset);
                        break;
                        case 3:
                        obj.CreatedAt = reader.GetDateTime(columnOffset);
                        break;
                        case 8:
                        obj.CreatedAt = GetValue<global::System.DateTime>(reader, columnOffset);
                        break;
                        case 4:
                        obj.Data = reader.IsDBNull(columnOffset) ? null : reader.GetString(columnOffset);
                        break;
                        case 9:
                        obj.Data = reader.IsDBNull(columnOffset) ? null : GetValue<string>(reader, columnOffset);
                        break;
                    }
                    columnOffset++;
                }
                return obj;
            }
        }

        /// <summary>
        /// Binds JobId alone as Int64 and serves only QuerySingleOrDefault3. Its shape, new { JobId
        /// }, differs from JobParameterCommandFactory's, which also needs Name and Value, so an
        /// argument built for one does not fit the other.
        /// </summary>
        private sealed class JobIdCommandFactory : CommandFactory<object?>
        {
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { JobId = default(long) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "JobId"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "JobId";
                    p.DbType = DbType.Int64;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(typed.JobId);
                    ps.Add(p);
                }
            }

            /// <summary>
            /// Refreshes JobId by name under the same Include test that AddParameters used.
            /// </summary>
            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { JobId = default(long) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "JobId"))
                {
                    ps["JobId"].Value = AsValue(typed.JobId);
                }
            }
            public override bool CanPrepare => true;

            internal static readonly JobIdCommandFactory Instance = new JobIdCommandFactory();
        }

        /// <summary>
        /// This reuses JobParameterCommandFactory but passes a single argument object instead of
        /// an array. The object still needs the JobId, Name and Value shape.
        /// </summary>
        internal static int Execute4(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            // Unlike Execute1, this makes no object[] cast and calls the single-argument Execute
            // overload. Execute1 passes an extra -1 argument that this call does not.
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), JobParameterCommandFactory.Instance);
            return command.Execute(param);
        }

        /// <summary>
        /// Binds a long Id and a string Name, then reads one string value through the inbuilt
        /// Value&lt;string?&gt; factory. The nullable string result type leaves room for null as
        /// the OrDefault outcome.
        /// </summary>
        internal static string? QuerySingleOrDefault5(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), IdNameCommandFactory.Instance);
            return command.QuerySingleOrDefault<string?>(param, RowFactory.Inbuilt.Value<string?>());
        }

        /// <summary>
        /// The shape is Id as long, then Name as string, and QuerySingleOrDefault5 is its only
        /// user.
        /// </summary>
        private sealed class IdNameCommandFactory : CommandFactory<object?>
        {
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                // Worked case: new { Id = 5L, Name = "Retry" } produces Id as Int64 5 and Name as
                // String "Retry", each added only when Include accepts the name.
                var typed = Cast(args, static () => new { Id = default(long), Name = default(string) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Id"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Id";
                    p.DbType = DbType.Int64;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(typed.Id);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "Name"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Name";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.Name);
                    ps.Add(p);
                }
            }

            /// <summary>
            /// Both values are refreshed by name. Name goes through AsValue here, where
            /// AddParameters used SetValueWithDefaultSize.
            /// </summary>
            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Id = default(long), Name = default(string) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Id"))
                {
                    ps["Id"].Value = AsValue(typed.Id);
                }
                if (Include(sql, ctype, "Name"))
                {
                    ps["Name"].Value = AsValue(typed.Name);
                }
            }
            public override bool CanPrepare => true;

            internal static readonly IdNameCommandFactory Instance = new IdNameCommandFactory();
        }

        /// <summary>
        /// Binds only Key through KeyCommandFactory and returns each row's value as a string,
        /// gathered by QueryBuffered.
        /// </summary>
        internal static IEnumerable<string> Query6(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, bool buffered, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), KeyCommandFactory.Instance);
            return command.QueryBuffered<string>(param, RowFactory.Inbuilt.Value<string>());
        }

        /// <summary>
        /// The one-property shape new { Key = string } is the most widely used here. Key is typed
        /// DbType.String and filled through SetValueWithDefaultSize.
        /// </summary>
        private sealed class KeyCommandFactory : CommandFactory<object?>
        {
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                // Key is the only bound value. KeyCommandFactory is also used by Query10,
                // QuerySingleOrDefault14, 15 and 16 and QuerySingle18, so changing its shape
                // affects all of them.
                var typed = Cast(args, static () => new { Key = default(string) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Key"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Key";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.Key);
                    ps.Add(p);
                }
            }

            /// <summary>
            /// Only Key is refreshed, under the same Include test as AddParameters, so the lookup
            /// by name asks only for a parameter that was created.
            /// </summary>
            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Key = default(string) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Key"))
                {
                    ps["Key"].Value = AsValue(typed.Key);
                }
            }
            public override bool CanPrepare => true;

            internal static readonly KeyCommandFactory Instance = new KeyCommandFactory();
        }

        /// <summary>
        /// Binds Key together with a FromScore and ToScore pair of doubles, and reads at most one
        /// string value.
        /// </summary>
        internal static string? QuerySingleOrDefault7(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), KeyScoreRangeCommandFactory.Instance);
            return command.QuerySingleOrDefault<string?>(param, RowFactory.Inbuilt.Value<string?>());
        }

        /// <summary>
        /// The shape is Key, FromScore, ToScore, in that order. Score bounds have to be written as
        /// double literals, for example FromScore = 0.0 and ToScore = 100.0. A plain 0 would make
        /// the property an int and change the anonymous type.
        /// </summary>
        private sealed class KeyScoreRangeCommandFactory : CommandFactory<object?>
        {
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Key = default(string), FromScore = default(double), ToScore = default(double) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Key"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Key";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.Key);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "FromScore"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "FromScore";
                    // FromScore and ToScore are typed DbType.Double to match the double properties
                    // of the shape.
                    p.DbType = DbType.Double;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(typed.FromScore);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "ToScore"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "ToScore";
                    p.DbType = DbType.Double;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(typed.ToScore);
                    ps.Add(p);
                }
            }

            /// <summary>
            /// Refreshes Key and both score bounds by name. The three Include tests are the same
            /// ones AddParameters makes.
            /// </summary>
            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Key = default(string), FromScore = default(double), ToScore = default(double) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Key"))
                {
                    ps["Key"].Value = AsValue(typed.Key);
                }
                if (Include(sql, ctype, "FromScore"))
                {
                    ps["FromScore"].Value = AsValue(typed.FromScore);
                }
                if (Include(sql, ctype, "ToScore"))
                {
                    ps["ToScore"].Value = AsValue(typed.ToScore);
                }
            }
            public override bool CanPrepare => true;

            internal static readonly KeyScoreRangeCommandFactory Instance = new KeyScoreRangeCommandFactory();
        }

        /// <summary>
        /// Uses the same key-and-score binding as QuerySingleOrDefault7 plus an Int32 Limit, and
        /// returns a buffered list of strings.
        /// </summary>
        internal static IEnumerable<string> Query8(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, bool buffered, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), KeyScoreRangeLimitCommandFactory.Instance);
            return command.QueryBuffered<string>(param, RowFactory.Inbuilt.Value<string>());
        }

        /// <summary>
        /// Extends the key-and-score shape with Limit as int. Because it is a distinct anonymous
        /// type, it cannot take an argument built for KeyScoreRangeCommandFactory, and that factory
        /// cannot take one built for this.
        /// </summary>
        private sealed class KeyScoreRangeLimitCommandFactory : CommandFactory<object?>
        {
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Key = default(string), FromScore = default(double), ToScore = default(double), Limit = default(int) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Key"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Key";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.Key);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "FromScore"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "FromScore";
                    p.DbType = DbType.Double;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(typed.FromScore);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "ToScore"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "ToScore";
                    p.DbType = DbType.Double;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(typed.ToScore);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "Limit"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Limit";
                    // Limit is bound as Int32 because the shape declares it int. For example,
                    // Limit = 10 sends 10.
                    p.DbType = DbType.Int32;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(typed.Limit);
                    ps.Add(p);
                }
            }

            /// <summary>
            /// Refreshes all four values by name under the same Include tests as AddParameters, so
            /// a reused command gets new bounds and a new Limit without new parameter objects.
            /// </summary>
            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Key = default(string), FromScore = default(double), ToScore = default(double), Limit = default(int) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Key"))
                {
                    ps["Key"].Value = AsValue(typed.Key);
                }
                if (Include(sql, ctype, "FromScore"))
                {
                    ps["FromScore"].Value = AsValue(typed.FromScore);
                }
                if (Include(sql, ctype, "ToScore"))
                {
                    ps["ToScore"].Value = AsValue(typed.ToScore);
                }
                if (Include(sql, ctype, "Limit"))
                {
                    ps["Limit"].Value = AsValue(typed.Limit);
                }
            }
            public override bool CanPrepare => true;

            internal static readonly KeyScoreRangeLimitCommandFactory Instance = new KeyScoreRangeLimitCommandFactory();
        }

        /// <summary>
        /// Binds Key, Field and Value, all strings, through KeyFieldValueCommandFactory, its only
        /// user, and returns the integer result of Execute.
        /// </summary>
        internal static int Execute9(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), KeyFieldValueCommandFactory.Instance);
            return command.Execute(param);
        }

        /// <summary>
        /// Binds three string parameters. KeyFieldCommandFactory uses the same first two names, but
        /// an argument with a Value property is a different anonymous type from one without it, so
        /// each shape needs its own factory.
        /// </summary>
        private sealed class KeyFieldValueCommandFactory : CommandFactory<object?>
        {
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Key = default(string), Field = default(string), Value = default(string) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Key"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Key";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.Key);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "Field"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Field";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.Field);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "Value"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Value";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.Value);
                    ps.Add(p);
                }
            }

            /// <summary>
            /// Refreshes Key, Field and Value by name, with the same three Include tests
            /// AddParameters makes.
            /// </summary>
            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Key = default(string), Field = default(string), Value = default(string) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Key"))
                {
                    ps["Key"].Value = AsValue(typed.Key);
                }
                if (Include(sql, ctype, "Field"))
                {
                    ps["Field"].Value = AsValue(typed.Field);
                }
                if (Include(sql, ctype, "Value"))
                {
                    ps["Value"].Value = AsValue(typed.Value);
                }
            }
            public override bool CanPrepare => true;

            internal static readonly KeyFieldValueCommandFactory Instance = new KeyFieldValueCommandFactory();
        }

        /// <summary>
        /// Each row becomes an SqlHash through SqlHashRowFactory. Only Key is bound from the argument
        /// object, via KeyCommandFactory.
        /// </summary>
        internal static IEnumerable<global::Hangfire.PostgreSql.Entities.SqlHash> Query10(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, bool buffered, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), KeyCommandFactory.Instance);
            // Query10 is the only caller of SqlHashRowFactory.
            return command.QueryBuffered<global::Hangfire.PostgreSql.Entities.SqlHash>(param, SqlHashRowFactory.Instance);
        }

        /// <summary>
        /// Maps Id, Key, Field, Value and ExpireAt. A token n from 0 to 4 reads directly, and n + 5
        /// converts. For example, a value column reported as string gets 3, while one reported as
        /// any other type gets 8.
        /// </summary>
        private sealed class SqlHashRowFactory : RowFactory<global::Hangfire.PostgreSql.Entities.SqlHash>
        {
            public static readonly SqlHashRowFactory Instance = new SqlHashRowFactory();
            private SqlHashRowFactory() { }

            /// <summary>
            /// Walks the columns the same way as the other row factories. Only the five names
            /// listed produce tokens, and every other column stays -1.
            /// </summary>
            public override object? Tokenize(DbDataReader reader, Span<int> tokens, int columnOffset)
            {
                for (int i = 0; i < tokens.Length; i++)
                {
                    int token = -1;
                    var name = reader.GetName(columnOffset);
                    var type = reader.GetFieldType(columnOffset);
                    switch (NormalizedHash(name))
                    {
                        case 926444256:
                        if (NormalizedEquals(name, "id"))
                        {
                            token = type == typeof(global::System.Int64) ? 0 : 5;
                        }
                        break;
                        case 1746258028:
                        if (NormalizedEquals(name, "key"))
                        {
                            token = type == typeof(string) ? 1 : 6;
                        }
                        break;
                        case 2107684727:
                        if (NormalizedEquals(name, "expireat"))
                        {
                            token = type == typeof(global::System.DateTime) ? 4 : 9;
                        }
                        break;
                        case 1113510858:
                        if (NormalizedEquals(name, "value"))
                        {
                            token = type == typeof(string) ? 3 : 8;
                        }
                        break;
                        case 1736598119:
                        if (NormalizedEquals(name, "field"))
                        {
                            token = type == typeof(string) ? 2 : 7;
                        }
                        break;
                    }
                    tokens[i] = token;
                    columnOffset++;
                }
                return null;
            }

            /// <summary>
            /// Id is read with no IsDBNull test. Key, Field and Value store null for a NULL column,
            /// and ExpireAt stores default(DateTime?).
            /// </summary>
            public override global::Hangfire.PostgreSql.Entities.SqlHash Read(DbDataReader reader, ReadOnlySpan<int> tokens, int columnOffset, object? state)
            {
                var obj = new global::Hangfire.PostgreSql.Entities.SqlHash();
                foreach (ref readonly var token in tokens)
                {
                    switch (token)
                    {
                        case 0:
                        obj.Id = reader.GetInt64(columnOffset);
                        break;
                        case 5:
                        obj.Id = GetValue<global::System.Int64>(reader, columnOffset);
                        break;
                        case 1:
                        obj.Key = reader.IsDBNull(columnOffset) ? null : reader.GetString(columnOffset);
                        break;
                        case 6:
                        obj.Key = reader.IsDBNull(columnOffset) ? null : GetValue<string>(reader, columnOffset);
                        break;
                        case 2:
                        obj.Field = reader.IsDBNull(columnOffset) ? null : reader.GetString(columnOffset);
                        break;
                        case 7:
                        obj.Field = reader.IsDBNull(columnOffset) ? null : GetValue<string>(reader, columnOffset);
                        break;
                        case 3:
                        obj.Value = reader.IsDBNull(columnOffset) ? null : reader.GetString(columnOffset);
                        break;
                        case 8:
                        obj.Value = reader.IsDBNull(columnOffset) ? null : GetValue<string>(reader, columnOffset);
                        break;
                        case 4:
                        obj.ExpireAt = reader.IsDBNull(columnOffset) ? default(global::System.DateTime?) : reader.GetDateTime(columnOffset);
                        break;
                        case 9:
                        obj.ExpireAt = reader.IsDBNull(columnOffset) ? default(global::System.DateTime?) : GetValue<global::System.DateTime>(reader, columnOffset);
                        break;
                    }
                    // The offset moves past every column, matched or not, so tokens and columns
                    // stay paired.
                    columnOffset++;
                }
                return obj;
            }
        }

        /// <summary>
        /// Binds a string Id and a string Data through ServerCommandFactory, its only user.
        /// </summary>
        internal static int Execute11(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), ServerCommandFactory.Instance);
            return command.Execute(param);
        }

        /// <summary>
        /// Both parameters are DbType.String and filled through SetValueWithDefaultSize.
        /// </summary>
        private sealed class ServerCommandFactory : CommandFactory<object?>
        {
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                // Id is a string in this shape, unlike the long Id of IdCommandFactory and
                // IdNameCommandFactory, so this shape and theirs cannot be exchanged.
                var typed = Cast(args, static () => new { Id = default(string), Data = default(string) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Id"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Id";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.Id);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "Data"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Data";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.Data);
                    ps.Add(p);
                }
            }

            /// <summary>
            /// Refreshes Id and Data by name under the same Include tests as AddParameters.
            /// </summary>
            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Id = default(string), Data = default(string) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Id"))
                {
                    ps["Id"].Value = AsValue(typed.Id);
                }
                if (Include(sql, ctype, "Data"))
                {
                    ps["Data"].Value = AsValue(typed.Data);
                }
            }
            public override bool CanPrepare => true;

            internal static readonly ServerCommandFactory Instance = new ServerCommandFactory();
        }

        /// <summary>
        /// Binds a single string Id through ServerIdCommandFactory, its only user.
        /// </summary>
        internal static int Execute12(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), ServerIdCommandFactory.Instance);
            return command.Execute(param);
        }

        /// <summary>
        /// The shape new { Id = string } differs from IdCommandFactory's new { Id = long }, so an
        /// argument such as new { Id = "worker-1" } fits only here.
        /// </summary>
        private sealed class ServerIdCommandFactory : CommandFactory<object?>
        {
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Id = default(string) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Id"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Id";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.Id);
                    ps.Add(p);
                }
            }

            /// <summary>
            /// Refreshes the string Id by name under the same Include test AddParameters used.
            /// </summary>
            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Id = default(string) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Id"))
                {
                    ps["Id"].Value = AsValue(typed.Id);
                }
            }
            public override bool CanPrepare => true;

            internal static readonly ServerIdCommandFactory Instance = new ServerIdCommandFactory();
        }

        /// <summary>
        /// Uses DefaultCommandFactory, which is CommandFactory.Simple, so this class declares no
        /// parameter shape for this call. Execute21 differs by passing CommandType.Text, and
        /// ExecuteAsync24 does the same and also runs asynchronously.
        /// </summary>
        internal static int Execute13(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), DefaultCommandFactory);
            return command.Execute(param);
        }

        /// <summary>
        /// The result type is a plain long, so whatever default a missing row falls back to can
        /// only be a long such as 0, never null. QuerySingleOrDefault15 has the same Key binding
        /// but a long? result.
        /// </summary>
        internal static long QuerySingleOrDefault14(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), KeyCommandFactory.Instance);
            return command.QuerySingleOrDefault<global::System.Int64>(param, RowFactory.Inbuilt.Value<global::System.Int64>());
        }

        /// <summary>
        /// NullableValue&lt;long&gt; gives a long? result, so null is available to stand for an
        /// absent value, which the plain long of QuerySingleOrDefault14 cannot express.
        /// </summary>
        internal static long? QuerySingleOrDefault15(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), KeyCommandFactory.Instance);
            return command.QuerySingleOrDefault<long?>(param, RowFactory.Inbuilt.NullableValue<global::System.Int64>());
        }

        /// <summary>
        /// Uses the same Key binding as QuerySingleOrDefault14 and 15 and reads the value as
        /// DateTime? through NullableValue&lt;DateTime&gt;.
        /// </summary>
        internal static global::System.DateTime? QuerySingleOrDefault16(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), KeyCommandFactory.Instance);
            return command.QuerySingleOrDefault<global::System.DateTime?>(param, RowFactory.Inbuilt.NullableValue<global::System.DateTime>());
        }

        /// <summary>
        /// Binds Key, Limit and Offset through KeyPageCommandFactory, its only user, and returns a
        /// buffered list of strings.
        /// </summary>
        internal static IEnumerable<string> Query17(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, bool buffered, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), KeyPageCommandFactory.Instance);
            return command.QueryBuffered<string>(param, RowFactory.Inbuilt.Value<string>());
        }

        /// <summary>
        /// Limit and Offset are both bound as Int32, following the int properties of the shape.
        /// </summary>
        private sealed class KeyPageCommandFactory : CommandFactory<object?>
        {
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                // The property order is Key, Limit, Offset. QueuePageCommandFactory uses Queue,
                // Offset, Limit, and since anonymous type identity depends on order, the two shapes
                // are not interchangeable.
                var typed = Cast(args, static () => new { Key = default(string), Limit = default(int), Offset = default(int) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Key"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Key";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.Key);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "Limit"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Limit";
                    p.DbType = DbType.Int32;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(typed.Limit);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "Offset"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Offset";
                    p.DbType = DbType.Int32;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(typed.Offset);
                    ps.Add(p);
                }
            }

            /// <summary>
            /// Refreshes Key, Limit and Offset by name, so a reused command can move to another
            /// page by changing only the values.
            /// </summary>
            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Key = default(string), Limit = default(int), Offset = default(int) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Key"))
                {
                    ps["Key"].Value = AsValue(typed.Key);
                }
                if (Include(sql, ctype, "Limit"))
                {
                    ps["Limit"].Value = AsValue(typed.Limit);
                }
                if (Include(sql, ctype, "Offset"))
                {
                    ps["Offset"].Value = AsValue(typed.Offset);
                }
            }
            public override bool CanPrepare => true;

            internal static readonly KeyPageCommandFactory Instance = new KeyPageCommandFactory();
        }

        /// <summary>
        /// Has the same Key binding and long result as QuerySingleOrDefault14, but calls
        /// QuerySingle, which has no default value to return.
        /// </summary>
        internal static long QuerySingle18(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), KeyCommandFactory.Instance);
            return command.QuerySingle<global::System.Int64>(param, RowFactory.Inbuilt.Value<global::System.Int64>());
        }

        /// <summary>
        /// Binds Key and Field, both strings, and returns one string value through the OrDefault
        /// query form.
        /// </summary>
        internal static string? QuerySingleOrDefault19(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), KeyFieldCommandFactory.Instance);
            return command.QuerySingleOrDefault<string?>(param, RowFactory.Inbuilt.Value<string?>());
        }

        /// <summary>
        /// The shape is new { Key, Field }, both strings, and QuerySingleOrDefault19 is its only
        /// user.
        /// </summary>
        private sealed class KeyFieldCommandFactory : CommandFactory<object?>
        {
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Key = default(string), Field = default(string) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Key"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Key";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.Key);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "Field"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Field";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.Field);
                    ps.Add(p);
                }
            }

            /// <summary>
            /// Refreshes Key and Field by name under the same Include tests as AddParameters.
            /// </summary>
            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Key = default(string), Field = default(string) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Key"))
                {
                    ps["Key"].Value = AsValue(typed.Key);
                }
                if (Include(sql, ctype, "Field"))
                {
                    ps["Field"].Value = AsValue(typed.Field);
                }
            }
            public override bool CanPrepare => true;

            internal static readonly KeyFieldCommandFactory Instance = new KeyFieldCommandFactory();
        }

        /// <summary>
        /// Binds JobId as Int64 and Queue as a string through JobIdQueueCommandFactory, its only
        /// user, and returns the integer result of Execute.
        /// </summary>
        internal static int Execute20(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), JobIdQueueCommandFactory.Instance);
            return command.Execute(param);
        }

        /// <summary>
        /// The order is JobId, which is long, then Queue, which is a string. An argument written as
        /// new { Queue, JobId } would be a different anonymous type.
        /// </summary>
        private sealed class JobIdQueueCommandFactory : CommandFactory<object?>
        {
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { JobId = default(long), Queue = default(string) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "JobId"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "JobId";
                    p.DbType = DbType.Int64;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(typed.JobId);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "Queue"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Queue";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.Queue);
                    ps.Add(p);
                }
            }

            /// <summary>
            /// Refreshes JobId and Queue by name under the same Include tests as AddParameters.
            /// </summary>
            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { JobId = default(long), Queue = default(string) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "JobId"))
                {
                    ps["JobId"].Value = AsValue(typed.JobId);
                }
                if (Include(sql, ctype, "Queue"))
                {
                    ps["Queue"].Value = AsValue(typed.Queue);
                }
            }
            public override bool CanPrepare => true;

            internal static readonly JobIdQueueCommandFactory Instance = new JobIdQueueCommandFactory();
        }

        /// <summary>
        /// Passes CommandType.Text explicitly, where most methods pass default(CommandType), and
        /// binds through DefaultCommandFactory.
        /// </summary>
        internal static int Execute21(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, CommandType.Text, commandTimeout.GetValueOrDefault(), DefaultCommandFactory);
            return command.Execute(param);
        }

        /// <summary>
        /// This returns null when no queued row is returned. Otherwise the row is mapped to
        /// FetchedJob by FetchedJobRowFactory.
        /// </summary>
        internal static global::Hangfire.PostgreSql.PostgreSqlJobQueue.FetchedJob? QuerySingleOrDefault22(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            // QueuesCommandFactory binds a List<string> named Queues as one parameter value.
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), QueuesCommandFactory.Instance);
            return command.QuerySingleOrDefault<global::Hangfire.PostgreSql.PostgreSqlJobQueue.FetchedJob>(param, FetchedJobRowFactory.Instance);
        }

        /// <summary>
        /// Binds a whole list as a single parameter value. No DbType is set, leaving the type to be
        /// taken from the List&lt;string&gt; value, and CanPrepare is not overridden.
        /// </summary>
        private sealed class QueuesCommandFactory : CommandFactory<object?>
        {
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Queues = default(global::System.Collections.Generic.List<string>) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Queues"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Queues";
                    // There is no DbType line here, unlike the scalar parameters elsewhere; the
                    // DbType enumeration has no member for a list of strings.
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(typed.Queues);
                    ps.Add(p);
                }
            }

            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Queues = default(global::System.Collections.Generic.List<string>) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Queues"))
                {
                    ps["Queues"].Value = AsValue(typed.Queues);
                }
            }

            internal static readonly QueuesCommandFactory Instance = new QueuesCommandFactory();
        }

        /// <summary>
        /// Maps Id, JobId, Queue, FetchedAt and UpdateCount. QuerySingleOrDefault22 and
        /// QuerySingleOrDefault23 share it, so both return FetchedJob rows under the same column
        /// rules.
        /// </summary>
        private sealed class FetchedJobRowFactory : RowFactory<global::Hangfire.PostgreSql.PostgreSqlJobQueue.FetchedJob>
        {
            public static readonly FetchedJobRowFactory Instance = new FetchedJobRowFactory();
            private FetchedJobRowFactory() { }

            /// <summary>
            /// updatecount is the only column here whose direct token requires Int32. A count
            /// reported as Int64 therefore gets token 9 and is converted through
            /// GetValue&lt;int&gt;.
            /// </summary>
            public override object? Tokenize(DbDataReader reader, Span<int> tokens, int columnOffset)
            {
                for (int i = 0; i < tokens.Length; i++)
                {
                    int token = -1;
                    var name = reader.GetName(columnOffset);
                    var type = reader.GetFieldType(columnOffset);
                    switch (NormalizedHash(name))
                    {
                        case 926444256:
                        if (NormalizedEquals(name, "id"))
                        {
                            token = type == typeof(global::System.Int64) ? 0 : 5;
                        }
                        break;
                        case 4096603601:
                        if (NormalizedEquals(name, "jobid"))
                        {
                            token = type == typeof(global::System.Int64) ? 1 : 6;
                        }
                        break;
                        case 4108302520:
                        if (NormalizedEquals(name, "queue"))
                        {
                            token = type == typeof(string) ? 2 : 7;
                        }
                        break;
                        case 1627218039:
                        if (NormalizedEquals(name, "fetchedat"))
                        {
                            token = type == typeof(global::System.DateTime) ? 3 : 8;
                        }
                        break;
                        case 1068924459:
                        if (NormalizedEquals(name, "updatecount"))
                        {
                            token = type == typeof(int) ? 4 : 9;
                        }
                        break;
                    }
                    tokens[i] = token;
                    columnOffset++;
                }
                return null;
            }

            public override global::Hangfire.PostgreSql.PostgreSqlJobQueue.FetchedJob Read(DbDataReader reader, ReadOnlySpan<int> tokens, int columnOffset, object? state)
            {
                // FetchedJob serves as both the row type and the parameter type. This reader fills
                // it, and FetchedJobCommandFactory reads the same properties back when the record
                // is passed as an argument.
                var obj = new global::Hangfire.PostgreSql.PostgreSqlJobQueue.FetchedJob();
                // Id, JobId and UpdateCount are read with no IsDBNull test. Queue stores null and
                // FetchedAt stores default(DateTime?) when their column is NULL.
                foreach (ref readonly var token in tokens)
                {
                    switch (token)
                    {
                        case 0:
                        obj.Id = reader.GetInt64(columnOffset);
                        break;
                        case 5:
                        obj.Id = GetValue<global::System.Int64>(reader, columnOffset);
                        break;
                        case 1:
                        obj.JobId = reader.GetInt64(columnOffset);
                        break;
                        case 6:
                        obj.JobId = GetValue<global::System.Int64>(reader, columnOffset);
                        break;
                        case 2:
                        obj.Queue = reader.IsDBNull(columnOffset) ? null : reader.GetString(columnOffset);
                        break;
                        case 7:
                        obj.Queue = reader.IsDBNull(columnOffset) ? null : GetValue<string>(reader, columnOffset);
                        break;
                        case 3:
                        obj.FetchedAt = reader.IsDBNull(columnOffset) ? default(global::System.DateTime?) : reader.GetDateTime(columnOffset);
                        break;
                        case 8:
                        obj.FetchedAt = reader.IsDBNull(columnOffset) ? default(global::System.DateTime?) : GetValue<global::System.DateTime>(reader, columnOffset);
                        break;
                        case 4:
                        obj.UpdateCount = reader.GetInt32(columnOffset);
                        break;
                        case 9:
                        obj.UpdateCount = GetValue<int>(reader, columnOffset);
                        break;
                    }
                    columnOffset++;
                }
                return obj;
            }
        }

        /// <summary>
        /// param must be a FetchedJob, or the cast throws. Its properties are bound directly by
        /// FetchedJobCommandFactory, with no anonymous-type Cast.
        /// </summary>
        internal static global::Hangfire.PostgreSql.PostgreSqlJobQueue.FetchedJob? QuerySingleOrDefault23(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), FetchedJobCommandFactory.Instance);
            // The same FetchedJobRowFactory as QuerySingleOrDefault22 maps the result, so the
            // FetchedJob passed in and the one returned carry the same property set.
            return command.QuerySingleOrDefault<global::Hangfire.PostgreSql.PostgreSqlJobQueue.FetchedJob>((global::Hangfire.PostgreSql.PostgreSqlJobQueue.FetchedJob)param, FetchedJobRowFactory.Instance);
        }

        /// <summary>
        /// Generic over FetchedJob, so AddParameters and UpdateParameters receive the record itself
        /// and need no Cast step. Each of its five properties becomes a parameter when Include
        /// accepts that property's name.
        /// </summary>
        private sealed class FetchedJobCommandFactory : CommandFactory<global::Hangfire.PostgreSql.PostgreSqlJobQueue.FetchedJob>
        {
            /// <summary>
            /// With no Cast, args is read directly for each name that Include accepts.
            /// </summary>
            public override void AddParameters(in UnifiedCommand cmd, global::Hangfire.PostgreSql.PostgreSqlJobQueue.FetchedJob args)
            {
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Id"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Id";
                    p.DbType = DbType.Int64;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(args.Id);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "JobId"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "JobId";
                    p.DbType = DbType.Int64;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(args.JobId);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "Queue"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Queue";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, args.Queue);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "FetchedAt"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "FetchedAt";
                    // FetchedAt is bound as DbType.DateTime. A FetchedJob that
                    // FetchedJobRowFactory filled from a NULL column holds default(DateTime?)
                    // here, and that value goes to AsValue as it is.
                    p.DbType = DbType.DateTime;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(args.FetchedAt);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "UpdateCount"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "UpdateCount";
                    p.DbType = DbType.Int32;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(args.UpdateCount);
                    ps.Add(p);
                }
            }

            /// <summary>
            /// Reads the same five FetchedJob properties by name, so the Include tests here and in
            /// AddParameters have to stay in step.
            /// </summary>
            public override void UpdateParameters(in UnifiedCommand cmd, global::Hangfire.PostgreSql.PostgreSqlJobQueue.FetchedJob args)
            {
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Id"))
                {
                    ps["Id"].Value = AsValue(args.Id);
                }
                if (Include(sql, ctype, "JobId"))
                {
                    ps["JobId"].Value = AsValue(args.JobId);
                }
                if (Include(sql, ctype, "Queue"))
                {
                    ps["Queue"].Value = AsValue(args.Queue);
                }
                if (Include(sql, ctype, "FetchedAt"))
                {
                    ps["FetchedAt"].Value = AsValue(args.FetchedAt);
                }
                if (Include(sql, ctype, "UpdateCount"))
                {
                    ps["UpdateCount"].Value = AsValue(args.UpdateCount);
                }
            }
            public override bool CanPrepare => true;

            internal static readonly FetchedJobCommandFactory Instance = new FetchedJobCommandFactory();
        }

        /// <summary>
        /// Returns the Task from ExecuteAsync without awaiting it. Command is still called
        /// synchronously, so an exception thrown while building the command surfaces at this call,
        /// before any Task exists.
        /// </summary>
        internal static global::System.Threading.Tasks.Task<int> ExecuteAsync24(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, CommandType.Text, commandTimeout.GetValueOrDefault(), DefaultCommandFactory);
            return command.ExecuteAsync(param);
        }

        /// <summary>
        /// Declares no shape of its own: DefaultCommandFactory handles param, and each row is read
        /// as a string.
        /// </summary>
        internal static IEnumerable<string> Query25(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, bool buffered, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), DefaultCommandFactory);
            return command.QueryBuffered<string>(param, RowFactory.Inbuilt.Value<string>());
        }

        /// <summary>
        /// Rows become EnqueuedAndFetchedCount values through EnqueuedAndFetchedCountRowFactory.
        /// Only Queue is bound.
        /// </summary>
        internal static IEnumerable<global::Hangfire.PostgreSql.PostgreSqlJobQueueMonitoringApi.EnqueuedAndFetchedCount> Query26(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, bool buffered, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), QueueCommandFactory.Instance);
            // Query26 is the only caller of EnqueuedAndFetchedCountRowFactory.
            return command.QueryBuffered<global::Hangfire.PostgreSql.PostgreSqlJobQueueMonitoringApi.EnqueuedAndFetchedCount>(param, EnqueuedAndFetchedCountRowFactory.Instance);
        }

        /// <summary>
        /// The shape is new { Queue = string }, and Query26 is its only user.
        /// JobIdQueueCommandFactory and QueuePageCommandFactory also bind Queue, but with other
        /// shapes.
        /// </summary>
        private sealed class QueueCommandFactory : CommandFactory<object?>
        {
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Queue = default(string) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Queue"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Queue";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.Queue);
                    ps.Add(p);
                }
            }

            /// <summary>
            /// Refreshes Queue by name under the same Include test as AddParameters.
            /// </summary>
            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Queue = default(string) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Queue"))
                {
                    ps["Queue"].Value = AsValue(typed.Queue);
                }
            }
            public override bool CanPrepare => true;

            internal static readonly QueueCommandFactory Instance = new QueueCommandFactory();
        }

        /// <summary>
        /// Maps two Int64 counts. It builds the result through the constructor rather than through
        /// property setters, so the values are collected in locals first.
        /// </summary>
        private sealed class EnqueuedAndFetchedCountRowFactory : RowFactory<global::Hangfire.PostgreSql.PostgreSqlJobQueueMonitoringApi.EnqueuedAndFetchedCount>
        {
            public static readonly EnqueuedAndFetchedCountRowFactory Instance = new EnqueuedAndFetchedCountRowFactory();
            private EnqueuedAndFetchedCountRowFactory() { }

            public override object? Tokenize(DbDataReader reader, Span<int> tokens, int columnOffset)
            {
                for (int i = 0; i < tokens.Length; i++)
                {
                    int token = -1;
                    var name = reader.GetName(columnOffset);
                    var type = reader.GetFieldType(columnOffset);
                    switch (NormalizedHash(name))
                    {
                        case 4053873482:
                        if (NormalizedEquals(name, "enqueuedcount"))
                        {
                            // A column reported as Int64 gets 0, and any other reported type gets
                            // 2. For example, a count reported as Decimal would take token 2 and
                            // pass through GetValue<long>.
                            token = type == typeof(global::System.Int64) ? 0 : 2;
                        }
                        break;
                        case 2321473097:
                        if (NormalizedEquals(name, "fetchedcount"))
                        {
                            token = type == typeof(global::System.Int64) ? 1 : 3;
                        }
                        break;
                    }
                    tokens[i] = token;
                    columnOffset++;
                }
                return null;
            }

            /// <summary>
            /// Both locals start at 0, so a result set missing one of the columns still constructs
            /// a result, with 0 for the missing count. Worked case: a row with enqueuedcount 12 and
            /// fetchedcount 3, both reported as Int64, takes tokens 0 and 1 and yields new
            /// EnqueuedAndFetchedCount(12, 3).
            /// </summary>
            public override global::Hangfire.PostgreSql.PostgreSqlJobQueueMonitoringApi.EnqueuedAndFetchedCount Read(DbDataReader reader, ReadOnlySpan<int> tokens, int columnOffset, object? state)
            {
                long enqueuedCount = default;
                long fetchedCount = default;
                foreach (ref readonly var token in tokens)
                {
                    switch (token)
                    {
                        case 0:
                        enqueuedCount = reader.GetInt64(columnOffset);
                        break;
                        case 2:
                        enqueuedCount = GetValue<global::System.Int64>(reader, columnOffset);
                        break;
                        case 1:
                        fetchedCount = reader.GetInt64(columnOffset);
                        break;
                        case 3:
                        fetchedCount = GetValue<global::System.Int64>(reader, columnOffset);
                        break;
                    }
                    columnOffset++;
                }
                return new global::Hangfire.PostgreSql.PostgreSqlJobQueueMonitoringApi.EnqueuedAndFetchedCount(enqueuedCount, fetchedCount);
            }
        }

        /// <summary>
        /// Binds Queue, Offset and Limit through QueuePageCommandFactory, its only user, and
        /// returns a buffered list of long values.
        /// </summary>
        internal static IEnumerable<long> Query27(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, bool buffered, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), QueuePageCommandFactory.Instance);
            return command.QueryBuffered<global::System.Int64>(param, RowFactory.Inbuilt.Value<global::System.Int64>());
        }

        /// <summary>
        /// Offset and Limit are both Int32 and are bound in the order the shape declares them.
        /// </summary>
        private sealed class QueuePageCommandFactory : CommandFactory<object?>
        {
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                // The order here is Queue, Offset, Limit, which differs from the Key, Limit,
                // Offset order in KeyPageCommandFactory.
                var typed = Cast(args, static () => new { Queue = default(string), Offset = default(int), Limit = default(int) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Queue"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Queue";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.Queue);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "Offset"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Offset";
                    p.DbType = DbType.Int32;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(typed.Offset);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "Limit"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Limit";
                    p.DbType = DbType.Int32;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(typed.Limit);
                    ps.Add(p);
                }
            }

            /// <summary>
            /// Refreshes Queue, Offset and Limit by name under the same Include tests as
            /// AddParameters.
            /// </summary>
            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Queue = default(string), Offset = default(int), Limit = default(int) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Queue"))
                {
                    ps["Queue"].Value = AsValue(typed.Queue);
                }
                if (Include(sql, ctype, "Offset"))
                {
                    ps["Offset"].Value = AsValue(typed.Offset);
                }
                if (Include(sql, ctype, "Limit"))
                {
                    ps["Limit"].Value = AsValue(typed.Limit);
                }
            }
            public override bool CanPrepare => true;

            internal static readonly QueuePageCommandFactory Instance = new QueuePageCommandFactory();
        }

        /// <summary>
        /// Binds through DefaultCommandFactory and maps each row to Server with ServerRowFactory,
        /// which Query28 alone uses.
        /// </summary>
        internal static IEnumerable<global::Hangfire.PostgreSql.Entities.Server> Query28(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, bool buffered, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), DefaultCommandFactory);
            return command.QueryBuffered<global::Hangfire.PostgreSql.Entities.Server>(param, ServerRowFactory.Instance);
        }

        /// <summary>
        /// Maps Id and Data as strings and LastHeartbeat as DateTime. Here the direct token for id
        /// requires a column reported as string, unlike the Int64 test for id in SqlJobRowFactory,
        /// SqlHashRowFactory and FetchedJobRowFactory.
        /// </summary>
        private sealed class ServerRowFactory : RowFactory<global::Hangfire.PostgreSql.Entities.Server>
        {
            public static readonly ServerRowFactory Instance = new ServerRowFactory();
            private ServerRowFactory() { }

            public override object? Tokenize(DbDataReader reader, Span<int> tokens, int columnOffset)
            {
                for (int i = 0; i < tokens.Length; i++)
                {
                    int token = -1;
                    var name = reader.GetName(columnOffset);
                    var type = reader.GetFieldType(columnOffset);
                    switch (NormalizedHash(name))
                    {
                        case 3631407781:
                        if (NormalizedEquals(name, "data"))
                        {
                            token = type == typeof(string) ? 1 : 4;
                        }
                        break;
                        case 926444256:
                        if (NormalizedEquals(name, "id"))
                        {
                            token = type == typeof(string) ? 0 : 3;
                        }
                        break;
                        case 2793371251:
                        if (NormalizedEquals(name, "lastheartbeat"))
                        {
                            token = type == typeof(global::System.DateTime) ? 2 : 5;
                        }
                        break;
                    }
                    tokens[i] = token;
                    columnOffset++;
                }
                return null;
            }

            /// <summary>
            /// LastHeartbeat is read with no IsDBNull test, while Id and Data store null when their
            /// column is NULL.
            /// </summary>
            public override global::Hangfire.PostgreSql.Entities.Server Read(DbDataReader reader, ReadOnlySpan<int> tokens, int columnOffset, object? state)
            {
                var obj = new global::Hangfire.PostgreSql.Entities.Server();
                foreach (ref readonly var token in tokens)
                {
                    switch (token)
                    {
                        case 0:
                        obj.Id = reader.IsDBNull(columnOffset) ? null : reader.GetString(columnOffset);
                        break;
                        case 3:
                        obj.Id = reader.IsDBNull(columnOffset) ? null : GetValue<string>(reader, columnOffset);
                        break;
                        case 1:
                        obj.Data = reader.IsDBNull(columnOffset) ? null : reader.GetString(columnOffset);
                        break;
                        case 4:
                        obj.Data = reader.IsDBNull(columnOffset) ? null : GetValue<string>(reader, columnOffset);
                        break;
                        case 2:
                        obj.LastHeartbeat = reader.GetDateTime(columnOffset);
                        break;
                        case 5:
                        obj.LastHeartbeat = GetValue<global::System.DateTime>(reader, columnOffset);
                        break;
                    }
                    columnOffset++;
                }
                return obj;
            }
        }

        /// <summary>
        /// Binds a List&lt;string&gt; of keys as one parameter and maps each row to a KeyCount
        /// through KeyCountRowFactory.
        /// </summary>
        internal static IEnumerable<global::Hangfire.PostgreSql.PostgreSqlMonitoringApi.KeyCount> Query29(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, bool buffered, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), KeysCommandFactory.Instance);
            return command.QueryBuffered<global::Hangfire.PostgreSql.PostgreSqlMonitoringApi.KeyCount>(param, KeyCountRowFactory.Instance);
        }

        /// <summary>
        /// Like QueuesCommandFactory, it binds a List&lt;string&gt; with no DbType and no
        /// CanPrepare override. Here the parameter is named Keys, and Query29 is its only user.
        /// </summary>
        private sealed class KeysCommandFactory : CommandFactory<object?>
        {
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Keys = default(global::System.Collections.Generic.List<string>) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Keys"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Keys";
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(typed.Keys);
                    ps.Add(p);
                }
            }

            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { Keys = default(global::System.Collections.Generic.List<string>) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "Keys"))
                {
                    ps["Keys"].Value = AsValue(typed.Keys);
                }
            }

            internal static readonly KeysCommandFactory Instance = new KeysCommandFactory();
        }

        /// <summary>
        /// Collects key and count in locals and builds each KeyCount through its constructor. A row
        /// whose key is a string and whose count 5 is reported as Int64 takes tokens 0 and 1 and
        /// yields KeyCount(key, 5).
        /// </summary>
        private sealed class KeyCountRowFactory : RowFactory<global::Hangfire.PostgreSql.PostgreSqlMonitoringApi.KeyCount>
        {
            public static readonly KeyCountRowFactory Instance = new KeyCountRowFactory();
            private KeyCountRowFactory() { }

            public override object? Tokenize(DbDataReader reader, Span<int> tokens, int columnOffset)
            {
                for (int i = 0; i < tokens.Length; i++)
                {
                    int token = -1;
                    var name = reader.GetName(columnOffset);
                    var type = reader.GetFieldType(columnOffset);
                    switch (NormalizedHash(name))
                    {
                        case 1746258028:
                        if (NormalizedEquals(name, "key"))
                        {
                            token = type == typeof(string) ? 0 : 2;
                        }
                        break;
                        case 967958004:
                        if (NormalizedEquals(name, "count"))
                        {
                            token = type == typeof(global::System.Int64) ? 1 : 3;
                        }
                        break;
                    }
                    tokens[i] = token;
                    columnOffset++;
                }
                return null;
            }

            public override global::Hangfire.PostgreSql.PostgreSqlMonitoringApi.KeyCount Read(DbDataReader reader, ReadOnlySpan<int> tokens, int columnOffset, object? state)
            {
                // key starts as null and count as 0, and those are the values the constructor
                // receives when the matching column is absent.
                string key = default;
                long count = default;
                foreach (ref readonly var token in tokens)
                {
                    switch (token)
                    {
                        case 0:
                        key = reader.IsDBNull(columnOffset) ? null : reader.GetString(columnOffset);
                        break;
                        case 2:
                        key = reader.IsDBNull(columnOffset) ? null : GetValue<string>(reader, columnOffset);
                        break;
                        case 1:
                        count = reader.GetInt64(columnOffset);
                        break;
                        case 3:
                        count = GetValue<global::System.Int64>(reader, columnOffset);
                        break;
                    }
                    columnOffset++;
                }
                return new global::Hangfire.PostgreSql.PostgreSqlMonitoringApi.KeyCount(key, count);
            }
        }

        /// <summary>
        /// Jobs for the given ids are mapped with the shared SqlJobRowFactory. Rows come back in
        /// whatever order the SQL returns them.
        /// </summary>
        internal static IEnumerable<global::Hangfire.PostgreSql.Entities.SqlJob> Query30(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, bool buffered, int? commandTimeout, CommandType? commandType)
        {
            // JobIdsCommandFactory binds the whole List<long> as a single JobIds parameter.
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), JobIdsCommandFactory.Instance);
            return command.QueryBuffered<global::Hangfire.PostgreSql.Entities.SqlJob>(param, SqlJobRowFactory.Instance);
        }

        /// <summary>
        /// Binds a List&lt;long&gt; named JobIds with no DbType, leaving the type to be taken from
        /// the value. Like the other list factories, it does not override CanPrepare.
        /// </summary>
        private sealed class JobIdsCommandFactory : CommandFactory<object?>
        {
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { JobIds = default(global::System.Collections.Generic.List<long>) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "JobIds"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "JobIds";
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(typed.JobIds);
                    ps.Add(p);
                }
            }

            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { JobIds = default(global::System.Collections.Generic.List<long>) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "JobIds"))
                {
                    ps["JobIds"].Value = AsValue(typed.JobIds);
                }
            }

            internal static readonly JobIdsCommandFactory Instance = new JobIdsCommandFactory();
        }

        /// <summary>
        /// Binds StateName and reads a single long through QuerySingle, which has no default value
        /// to fall back on.
        /// </summary>
        internal static long QuerySingle31(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), StateNameCommandFactory.Instance);
            return command.QuerySingle<global::System.Int64>(param, RowFactory.Inbuilt.Value<global::System.Int64>());
        }

        /// <summary>
        /// The shape is new { StateName = string }, and QuerySingle31 is its only user.
        /// </summary>
        private sealed class StateNameCommandFactory : CommandFactory<object?>
        {
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { StateName = default(string) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "StateName"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "StateName";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.StateName);
                    ps.Add(p);
                }
            }

            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { StateName = default(string) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "StateName"))
                {
                    ps["StateName"].Value = AsValue(typed.StateName);
                }
            }
            public override bool CanPrepare => true;

            internal static readonly StateNameCommandFactory Instance = new StateNameCommandFactory();
        }

        /// <summary>
        /// Jobs in one state are read page by page using Limit and Offset, then mapped with
        /// SqlJobRowFactory.
        /// </summary>
        internal static IEnumerable<global::Hangfire.PostgreSql.Entities.SqlJob> Query32(this IDbConnection cnn, String sql, object param, IDbTransaction transaction, bool buffered, int? commandTimeout, CommandType? commandType)
        {
            // StateNamePageCommandFactory supplies StateName, Limit and Offset. The SqlJob rows
            // use the same tokens as QuerySingleOrDefault2 and Query30.
            var command = DapperAotExtensions.Command(cnn, transaction, sql, default(CommandType), commandTimeout.GetValueOrDefault(), StateNamePageCommandFactory.Instance);
            return command.QueryBuffered<global::Hangfire.PostgreSql.Entities.SqlJob>(param, SqlJobRowFactory.Instance);
        }

        /// <summary>
        /// Uses the same Limit-before-Offset order as KeyPageCommandFactory but under a different
        /// first property name, so it is still a separate anonymous type.
        /// </summary>
        private sealed class StateNamePageCommandFactory : CommandFactory<object?>
        {
            public override void AddParameters(in UnifiedCommand cmd, object? args)
            {
                // Worked case: new { StateName = "Failed", Limit = 10, Offset = 0 } binds three
                // parameters, a String and two Int32 values.
                var typed = Cast(args, static () => new { StateName = default(string), Limit = default(int), Offset = default(int) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                DbParameter p;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "StateName"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "StateName";
                    p.DbType = DbType.String;
                    p.Direction = ParameterDirection.Input;
                    SetValueWithDefaultSize(p, typed.StateName);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "Limit"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Limit";
                    p.DbType = DbType.Int32;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(typed.Limit);
                    ps.Add(p);
                }
                if (Include(sql, ctype, "Offset"))
                {
                    p = cmd.CreateParameter();
                    p.ParameterName = "Offset";
                    p.DbType = DbType.Int32;
                    p.Direction = ParameterDirection.Input;
                    p.Value = AsValue(typed.Offset);
                    ps.Add(p);
                }
            }

            public override void UpdateParameters(in UnifiedCommand cmd, object? args)
            {
                var typed = Cast(args, static () => new { StateName = default(string), Limit = default(int), Offset = default(int) });
                var ps = cmd.Parameters;
                var sql = cmd.CommandText;
                var ctype = cmd.CommandType;
                if (Include(sql, ctype, "StateName"))
                {
                    ps["StateName"].Value = AsValue(typed.StateName);
                }
                if (Include(sql, ctype, "Limit"))
                {
                    ps["Limit"].Value = AsValue(typed.Limit);
                }
                if (Include(sql, ctype, "Offset"))
                {
                    ps["Offset"].Value = AsValue(typed.Offset);
                }
            }
            public override bool CanPrepare => true;

            internal static readonly StateNamePageCommandFactory Instance = new StateNamePageCommandFactory();
        }

        /// <summary>
        /// An expression-bodied property, so CommandFactory.Simple is read on each access.
        /// Execute13, Execute21, ExecuteAsync24, Query25 and Query28 use it, and none of them has a
        /// parameter shape declared in this class.
        /// </summary>
        private static CommandFactory<object?> DefaultCommandFactory => CommandFactory.Simple;
    }
}
