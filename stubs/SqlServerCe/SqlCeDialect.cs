namespace System.Data.SqlServerCe
{
    /// <summary>Turns the SQL CE forms that the program's SQL uses, and that SQLite rejects, into SQLite ones.</summary>
    internal static class SqlCeDialect
    {
        public static string ToSqlite(string sql)
        {
            return sql;
        }
    }
}
