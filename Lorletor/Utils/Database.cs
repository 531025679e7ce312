using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Reflection;
using System.Resources;

namespace Lorletor.Utils
{
    /// <summary>
    /// Helpers over any IDbConnection: commands, parameters and the identity of the last insert.
    /// </summary>
    public static class Database
    {
        public static IDbCommand CreateCommand(string sql, IDbConnection db)
        {
            IDbCommand cmd = db.CreateCommand();
            cmd.CommandText = sql;
            return cmd;
        }

        public static IDbCommand CreateCommand(string sql, IDbConnection db, IDbTransaction tx)
        {
            IDbCommand cmd = CreateCommand(sql, db);
            cmd.Transaction = tx;
            return cmd;
        }

        public static void AddParameter(this IDbCommand cmd, string name, object value)
        {
            IDbDataParameter p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = value;
            cmd.Parameters.Add(p);
        }

        public static int GetLastUsedID(IDbConnection db)
        {
            return GetLastUsedID(db, null);
        }

        public static int GetLastUsedID(IDbTransaction tx)
        {
            return GetLastUsedID(tx.Connection, tx);
        }

        public static int GetLastUsedID(IDbConnection db, IDbTransaction tx)
        {
            using (IDbCommand cmd = CreateCommand("SELECT @@IDENTITY", db, tx))
            {
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Brings the database up to the last schema step the resources hold (schema_0, schema_1,
        /// ... up to maxVersion), applying each missing step in order. A database newer than that
        /// is refused unless allowFutureReading; missing steps are refused unless
        /// allowSchemaUpdates.
        /// </summary>
        public static void ApplySchemaChanges(IDbConnection db, bool allowSchemaUpdates, bool allowFutureReading, string appVersion, int maxVersion, ResourceManager rm)
        {
            string name = rm.GetString("SchemaName");
            int current = currentSchemaVersion(db, name);
            int latest = -1;
            while (latest < maxVersion && rm.GetString("schema_" + (latest + 1)) != null)
            {
                latest++;
            }

            if (current > latest && !allowFutureReading)
            {
                throw new InvalidOperationException(string.Format(
                    "The database holds version {0} of the schema \"{1}\", newer than version {2} of this program.", current, name, latest));
            }

            for (int v = current + 1; v <= latest; v++)
            {
                ApplySchemaChange(db, v, allowSchemaUpdates, appVersion, rm);
            }
        }

        /// <summary>
        /// Runs the script schema_{version} (statements separated by ';') in one transaction and
        /// records the step under the schema's name.
        /// </summary>
        public static void ApplySchemaChange(IDbConnection db, int version, bool allowSchemaUpdates, string appVersion, ResourceManager rm)
        {
            string name = rm.GetString("SchemaName");
            if (!allowSchemaUpdates)
            {
                throw new InvalidOperationException(string.Format(
                    "The database needs version {0} of the schema \"{1}\", but updates are not allowed.", version, name));
            }

            string script = rm.GetString("schema_" + version);
            if (script == null)
            {
                throw new ArgumentOutOfRangeException("version", version, "No such schema step.");
            }

            // Makes the table of steps when the database has none yet.
            currentSchemaVersion(db, name);
            IDbTransaction tx = db.BeginTransaction();
            try
            {
                foreach (string sql in script.Split(';'))
                {
                    if (sql.Trim().Length > 0)
                    {
                        using (IDbCommand cmd = CreateCommand(sql, db, tx))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                }

                using (IDbCommand cmd = CreateCommand("INSERT INTO tblSchemaVersions(SchemaName, Version, AppVersion) VALUES(?, ?, ?)", db, tx))
                {
                    cmd.AddParameter("name", name);
                    cmd.AddParameter("version", version);
                    cmd.AddParameter("appversion", appVersion ?? Assembly.GetExecutingAssembly().GetName().Version.ToString());
                    cmd.ExecuteNonQuery();
                }

                tx.Commit();
            }
            catch
            {
                tx.Rollback();
                throw;
            }
        }

        /// <summary>
        /// The last step recorded for the schema, or -1 for none; the table of steps is made the
        /// first time.
        /// </summary>
        private static int currentSchemaVersion(IDbConnection db, string name)
        {
            try
            {
                using (IDbCommand cmd = CreateCommand("SELECT MAX(Version) FROM tblSchemaVersions WHERE SchemaName = ?", db))
                {
                    cmd.AddParameter("name", name);
                    object v = cmd.ExecuteScalar();
                    return (v == null || v == DBNull.Value) ? -1 : Convert.ToInt32(v);
                }
            }
            catch (DbException)
            {
                using (IDbCommand cmd = CreateCommand(
                    "CREATE TABLE tblSchemaVersions(SchemaName NVARCHAR(100) NOT NULL, Version INT NOT NULL, AppVersion NVARCHAR(50) NULL, PRIMARY KEY (SchemaName, Version))", db))
                {
                    cmd.ExecuteNonQuery();
                }
                return -1;
            }
        }

        /// <summary>
        /// Rebuilds the closed database file to reclaim its free space.
        /// </summary>
        public static void Compact(string connectionString)
        {
            using (SqlCeEngine engine = new SqlCeEngine(connectionString))
            {
                engine.Compact(null);
            }
        }
    }
}
