// Stand-in for the SQL Server Compact 3.5 ADO.NET provider, which is Windows-only. It keeps each
// .sdf file as a SQLite database through Mono.Data.Sqlite and offers only what LINQ to SQL calls in
// its SQL CE mode: it rewrites the few T-SQL forms that SQLite refuses and stores Guid, DateTime,
// decimal and bool in forms that read back exactly.
using System.Collections;
using System.Data.Common;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Commands and connections made here hand their SQL and parameters to SQLite, reshaped first,
    /// where SQL Server Compact's own classes pass them unchanged to its engine; CreateParameter
    /// gives a SqliteParameter, not the SqlCeParameter that the real factory returns.
    /// </summary>
    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        public override DbConnection CreateConnection() => new SqlCeConnection();

        public override DbCommand CreateCommand() => new SqlCeCommand(new SqliteCommand());

        public override DbParameter CreateParameter() => new SqliteParameter();
    }

    /// <summary>Creates the empty database file that a connection string names.</summary>
    public sealed class SqlCeEngine : IDisposable
    {
        private readonly string connectionString;

        public SqlCeEngine(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Only Data Source is read from the connection string, and SQLite's CreateFile replaces an
        /// existing file with an empty one, whereas SQL Server Compact's CreateDatabase throws when
        /// the file already exists.
        /// </summary>
        public void CreateDatabase()
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            SqliteConnection.CreateFile((string)builder["Data Source"]);
        }

        public void Dispose()
        {
        }
    }

    public sealed class SqlCeConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();

        public override string ConnectionString
        {
            get => Inner.ConnectionString;
            set => Inner.ConnectionString = value;
        }

        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;

        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Open() => Inner.Open();
        public override void Close() => Inner.Close();

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) =>
            new SqlCeTransaction(this, Inner.BeginTransaction());

        protected override DbCommand CreateDbCommand() => new SqlCeCommand(Inner.CreateCommand()) { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>LINQ to SQL refuses a transaction whose Connection is not the connection it holds, so SQLite's own is wrapped.</summary>
    public sealed class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection connection;
        internal readonly SqliteTransaction Inner;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection => connection;
        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
        public override void Commit() => Inner.Commit();
        public override void Rollback() => Inner.Rollback();

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlCeCommand : DbCommand
    {
        private static readonly Regex Top = new Regex(@"\bTOP \((\d+)\) ", RegexOptions.IgnoreCase);
        private static readonly Regex Identity = new Regex(@"CONVERT\(Int,\s*@@IDENTITY\)", RegexOptions.IgnoreCase);
        private static readonly Regex IdentityColumn = new Regex(@"(\[[^\]]+\]) Int NOT NULL IDENTITY", RegexOptions.IgnoreCase);
        private static readonly Regex PrimaryKey = new Regex(@",\s*CONSTRAINT \[[^\]]*\] PRIMARY KEY \([^)]*\)", RegexOptions.IgnoreCase);
        private static readonly Regex ForeignKey = new Regex(@"^\s*ALTER TABLE .* ADD CONSTRAINT .* FOREIGN KEY", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private readonly SqliteCommand inner;
        private SqlCeConnection connection;
        private SqlCeTransaction transaction;

        internal SqlCeCommand(SqliteCommand inner)
        {
            this.inner = inner;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }
        public override CommandType CommandType { get => inner.CommandType; set => inner.CommandType = value; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get => inner.UpdatedRowSource; set => inner.UpdatedRowSource = value; }
        protected override DbParameterCollection DbParameterCollection => inner.Parameters;

        protected override DbConnection DbConnection
        {
            get => connection;
            set
            {
                connection = (SqlCeConnection)value;
                inner.Connection = connection?.Inner;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get => transaction;
            set
            {
                transaction = (SqlCeTransaction)value;
                inner.Transaction = transaction?.Inner;
            }
        }

        public override void Cancel() => inner.Cancel();
        public override void Prepare() => inner.Prepare();
        protected override DbParameter CreateDbParameter() => inner.CreateParameter();

        public override int ExecuteNonQuery()
        {
            // An ALTER TABLE that adds a FOREIGN KEY is skipped and reports 0 rows, so no foreign
            // key exists in the database, unlike SQL Server Compact, which adds the constraint.
            if (ForeignKey.IsMatch(CommandText)) return 0;
            return Prepared().ExecuteNonQuery();
        }

        public override object ExecuteScalar() => Prepared().ExecuteScalar();

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) =>
            new SqlCeDataReader(Prepared().ExecuteReader(behavior));

        /// <summary>
        /// Values are converted in place in the collection the caller filled, so after execution
        /// its parameters hold the stored forms, such as a Guid's bytes, rather than the values it
        /// set.
        /// </summary>
        private SqliteCommand Prepared()
        {
            inner.CommandText = Rewrite(CommandText);
            foreach (SqliteParameter p in inner.Parameters)
            {
                p.Value = ToStored(p.Value);
                p.DbType = p.Value is byte[] ? DbType.Binary : p.Value is string ? DbType.String : p.Value is double ? DbType.Double : p.DbType;
            }
            return inner;
        }

        private static object ToStored(object value)
        {
            if (value is Guid guid) return guid.ToByteArray();
            if (value is DateTime date) return date.ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
            if (value is decimal number) return (double)number;
            if (value is bool flag) return flag ? 1L : 0L;
            return value;
        }

        /// <summary>
        /// SELECT (SELECT TOP (1) x FROM y) AS z becomes SELECT (SELECT x FROM y LIMIT 1) AS z,
        /// because TOP is cut out and LIMIT goes before the parenthesis that closes its query. A
        /// column declared Int NOT NULL IDENTITY becomes INTEGER PRIMARY KEY AUTOINCREMENT, and the
        /// table's separate PRIMARY KEY constraint is then dropped.
        /// </summary>
        internal static string Rewrite(string sql)
        {
            sql = Identity.Replace(sql, "last_insert_rowid()");
            var withIdentity = IdentityColumn.Replace(sql, "$1 INTEGER PRIMARY KEY AUTOINCREMENT");
            if (withIdentity != sql) sql = PrimaryKey.Replace(withIdentity, "");

            for (var top = Top.Match(sql); top.Success; top = Top.Match(sql))
            {
                var text = new StringBuilder(sql).Remove(top.Index, top.Length);
                var end = EndOfScope(text, top.Index);
                sql = text.Insert(end, " LIMIT " + top.Groups[1].Value).ToString();
            }
            return sql;
        }

        /// <summary>The position of the parenthesis that closes the query part starting at start, or the end of the text.</summary>
        private static int EndOfScope(StringBuilder text, int start)
        {
            var depth = 0;
            var quoted = false;
            for (var i = start; i < text.Length; i++)
            {
                var c = text[i];
                if (c == '\'') quoted = !quoted;
                else if (quoted) continue;
                else if (c == '(') depth++;
                else if (c == ')' && depth-- == 0) return i;
            }
            return text.Length;
        }
    }

    /// <summary>Reads SQLite's values back as the CLR types that LINQ to SQL asks for.</summary>
    public sealed class SqlCeDataReader : DbDataReader
    {
        private readonly SqliteDataReader inner;

        internal SqlCeDataReader(SqliteDataReader inner)
        {
            this.inner = inner;
        }

        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override int Depth => inner.Depth;
        public override int FieldCount => inner.FieldCount;
        public override bool HasRows => inner.HasRows;
        public override bool IsClosed => inner.IsClosed;
        public override int RecordsAffected => inner.RecordsAffected;

        public override bool Read() => inner.Read();
        public override bool NextResult() => inner.NextResult();
        public override void Close() => inner.Close();
        public override string GetName(int ordinal) => inner.GetName(ordinal);
        public override int GetOrdinal(string name) => inner.GetOrdinal(name);
        public override string GetDataTypeName(int ordinal) => inner.GetDataTypeName(ordinal);
        public override Type GetFieldType(int ordinal) => inner.GetFieldType(ordinal);
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
        public override bool IsDBNull(int ordinal) => inner.IsDBNull(ordinal);

        public override object GetValue(int ordinal) => inner.GetValue(ordinal);

        public override int GetValues(object[] values)
        {
            var count = Math.Min(values.Length, FieldCount);
            for (var i = 0; i < count; i++) values[i] = GetValue(i);
            return count;
        }

        public override bool GetBoolean(int ordinal) => Convert.ToBoolean(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override byte GetByte(int ordinal) => Convert.ToByte(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override char GetChar(int ordinal) => Convert.ToChar(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override short GetInt16(int ordinal) => Convert.ToInt16(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override int GetInt32(int ordinal) => Convert.ToInt32(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override long GetInt64(int ordinal) => Convert.ToInt64(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override float GetFloat(int ordinal) => Convert.ToSingle(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override double GetDouble(int ordinal) => Convert.ToDouble(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override string GetString(int ordinal) => Convert.ToString(GetValue(ordinal), CultureInfo.InvariantCulture);

        public override DateTime GetDateTime(int ordinal)
        {
            var value = GetValue(ordinal);
            return value is string text ? DateTime.Parse(text, CultureInfo.InvariantCulture) : Convert.ToDateTime(value, CultureInfo.InvariantCulture);
        }

        public override Guid GetGuid(int ordinal)
        {
            var value = GetValue(ordinal);
            if (value is byte[] bytes) return new Guid(bytes);
            return value is Guid guid ? guid : new Guid(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) =>
            inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) =>
            inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
    }
}
