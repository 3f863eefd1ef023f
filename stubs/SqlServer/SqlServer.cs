// Stand-in for SQL Server: an ADO.NET provider that hands the T-SQL which LINQ to SQL sends
// to SQLite through Mono.Data.Sqlite, rewriting only the forms of this project's queries
// that SQLite refuses. Registered in src/Web.config under system.data/DbProviderFactories.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServer
{
    public sealed class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        public override DbConnection CreateConnection() { return new SqlServerConnection(); }
    }

    public class SqlServerConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();

        public override string ConnectionString { get { return Inner.ConnectionString; } set { Inner.ConnectionString = value; } }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }
        protected override DbCommand CreateDbCommand() { return new SqlServerCommand { Connection = this }; }

        /// <summary>
        /// isolationLevel is ignored, and the SQLite transaction starts at its default level,
        /// whereas SqlConnection applies the level requested.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlServerTransaction(this, Inner.BeginTransaction());
        }
    }

    public class SqlServerTransaction : DbTransaction
    {
        readonly SqlServerConnection connection;
        internal readonly SqliteTransaction Inner;

        public SqlServerTransaction(SqlServerConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
    }

    public class SqlServerCommand : DbCommand
    {
        readonly SqliteCommand inner = new SqliteCommand();
        SqlServerConnection connection;
        SqlServerTransaction transaction;

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        /// <summary>
        /// CommandType is stored but never passed to the inner command, so every command runs as
        /// text, unlike SqlCommand, which calls a stored procedure when this is StoredProcedure.
        /// </summary>
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (SqlServerConnection)value; inner.Connection = connection == null ? null : connection.Inner; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (SqlServerTransaction)value; inner.Transaction = transaction == null ? null : transaction.Inner; }
        }

        public override void Cancel() { inner.Cancel(); }
        /// <summary>
        /// Prepare does nothing here, unlike SqlCommand.Prepare, which prepares the statement on
        /// the server.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
        public override int ExecuteNonQuery() { return ToSqlite().ExecuteNonQuery(); }
        public override object ExecuteScalar() { return ToSqlite().ExecuteScalar(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ToSqlite().ExecuteReader(behavior); }

        SqliteCommand ToSqlite()
        {
            string sql = CommandText;
            Match top = Regex.Match(sql, @"^SELECT TOP \((\d+)\)");
            if (top.Success)
            {
                sql = "SELECT" + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            }
            sql = Regex.Replace(sql, @"\s*SELECT CONVERT\(BigInt,SCOPE_IDENTITY\(\)\)", ";SELECT last_insert_rowid()");
            inner.CommandText = Regex.Replace(sql, @"CONVERT\(NVarChar(\(MAX\))?,", "(''||");
            return inner;
        }
    }
}
