// Stand-in for System.Data.SqlServerCe (SQL Server Compact has no Linux build). Only the members the
// program calls; the .sdf file is an SQLite file, opened through Mono.Data.Sqlite. Commands turn the
// SQL CE forms that SQLite rejects into SQLite ones (SqlCeDialect) before they run. Dates are stored
// as ticks, so that a number stored in a DATETIME column reads back as a date, as in SQL CE; and
// references are enforced, with their ON DELETE CASCADE, as in SQL CE.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Imitates SQL Server Compact on top of an SQLite file. A connection turns the Data Source
    /// into an SQLite connection that stores dates as ticks, and each Open turns foreign keys on.
    /// Commands rewrite their text through SqlCeDialect only when they run, and SQLite errors come
    /// back wrapped in SqlCeException. Transactions wrap SQLite ones and report the SQL CE
    /// connection that began them.
    /// </summary>
    public class SqlCeException : DbException
    {
        public SqlCeException(string message, Exception inner) : base(message, inner) { }
    }

    public class SqlCeInvalidDatabaseFormatException : SqlCeException
    {
        public SqlCeInvalidDatabaseFormatException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>Creates the database file named by the connection string's Data Source.</summary>
    public sealed class SqlCeEngine : IDisposable
    {
        private readonly string mPath;

        public SqlCeEngine(string connectionString)
        {
            mPath = SqlCeConnection.DataSourceOf(connectionString);
        }

        public void CreateDatabase()
        {
            if (File.Exists(mPath))
                throw new SqlCeException("The database file already exists: " + mPath, null);
            SqliteConnection.CreateFile(mPath);
        }

        /// <summary>An SQLite file needs no upgrade.</summary>
        public void Upgrade() { }

        /// <summary>Rebuilds the file to reclaim free space.</summary>
        public void Compact(string destination)
        {
            // The destination argument is ignored and the file is vacuumed in place, unlike SQL
            // CE, which writes the compacted database to the destination when one is given.
            using (var db = new SqliteConnection("Data Source=" + mPath))
            {
                db.Open();
                using (var cmd = db.CreateCommand())
                {
                    cmd.CommandText = "VACUUM";
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public void Dispose() { }
    }

    public sealed class SqlCeConnection : DbConnection
    {
        private readonly SqliteConnection mDb = new SqliteConnection();
        private string mConnectionString;

        public SqlCeConnection() { }

        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }

        internal static string DataSourceOf(string connectionString)
        {
            var b = new DbConnectionStringBuilder();
            b.ConnectionString = connectionString;
            object path;
            if (!b.TryGetValue("Data Source", out path))
                throw new ArgumentException("No Data Source in the connection string.");
            return (string)path;
        }

        public override string ConnectionString
        {
            get { return mConnectionString; }
            set
            {
                mConnectionString = value;
                mDb.ConnectionString = "Data Source=" + DataSourceOf(value) + ";DateTimeFormat=Ticks";
            }
        }

        public override string Database { get { return ""; } }
        public override string DataSource { get { return DataSourceOf(mConnectionString); } }
        public override string ServerVersion { get { return mDb.ServerVersion; } }
        public override ConnectionState State { get { return mDb.State; } }

        public override void Open()
        {
            string path = DataSource;
            if (!File.Exists(path))
                throw new SqlCeException("The database file cannot be found: " + path, null);
            using (var f = File.OpenRead(path))
            {
                byte[] head = new byte[16];
                int n = f.Read(head, 0, head.Length);
                if (n > 0 && (n < 16 || System.Text.Encoding.ASCII.GetString(head, 0, 15) != "SQLite format 3"))
                    throw new SqlCeInvalidDatabaseFormatException("The file is not a database of this format: " + path, null);
            }
            mDb.Open();
            using (var cmd = mDb.CreateCommand())
            {
                cmd.CommandText = "PRAGMA foreign_keys = ON";
                cmd.ExecuteNonQuery();
            }
        }

        public override void Close() { mDb.Close(); }

        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

        /// <summary>
        /// The isolation level is ignored here, unlike SQL CE, which begins the transaction at the
        /// level asked for.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlCeTransaction(this, mDb.BeginTransaction());
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlCeCommand(this, mDb.CreateCommand());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) mDb.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A command whose text is turned from SQL CE into SQLite when it runs.</summary>
    public sealed class SqlCeCommand : DbCommand
    {
        private readonly SqliteCommand mCmd;
        private SqlCeConnection mConnection;

        internal SqlCeCommand(SqlCeConnection connection, SqliteCommand cmd)
        {
            mConnection = connection;
            mCmd = cmd;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return mCmd.CommandTimeout; } set { mCmd.CommandTimeout = value; } }
        public override CommandType CommandType { get { return mCmd.CommandType; } set { mCmd.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return mCmd.UpdatedRowSource; } set { mCmd.UpdatedRowSource = value; } }
        protected override DbConnection DbConnection { get { return mConnection; } set { mConnection = (SqlCeConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return mCmd.Parameters; } }
        protected override DbTransaction DbTransaction { get { return mTransaction; } set { mTransaction = (SqlCeTransaction)value; mCmd.Transaction = mTransaction == null ? null : mTransaction.Inner; } }
        private SqlCeTransaction mTransaction;

        public override void Cancel() { mCmd.Cancel(); }
        /// <summary>
        /// Prepare does nothing in this stub, unlike SQL CE, which creates a prepared version of
        /// the command on the data source.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return mCmd.CreateParameter(); }

        private void xPrepareText() { mCmd.CommandText = SqlCeDialect.ToSqlite(CommandText); }

        public override int ExecuteNonQuery() { xPrepareText(); return xRun(() => mCmd.ExecuteNonQuery()); }
        public override object ExecuteScalar() { xPrepareText(); return xRun(() => mCmd.ExecuteScalar()); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { xPrepareText(); return xRun(() => mCmd.ExecuteReader(behavior)); }

        private static T xRun<T>(Func<T> run)
        {
            try { return run(); }
            catch (SqliteException e) { throw new SqlCeException(e.Message, e); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) mCmd.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A transaction whose Connection is the SQL CE connection that began it, as in SQL CE.</summary>
    public sealed class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection mConnection;
        internal readonly SqliteTransaction Inner;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner)
        {
            mConnection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection { get { return mConnection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
