using System;
using System.Data;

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

        // Signatures only, so that 004 compiles; the schema work comes with the database issue.
        public static void ApplySchemaChanges(IDbConnection db, bool allowSchemaUpdates, bool allowFutureReading, string appVersion, int maxVersion, System.Resources.ResourceManager rm)
        {
            throw new NotImplementedException();
        }

        public static void ApplySchemaChange(IDbConnection db, int version, bool allowSchemaUpdates, string appVersion, System.Resources.ResourceManager rm)
        {
            throw new NotImplementedException();
        }
    }
}
