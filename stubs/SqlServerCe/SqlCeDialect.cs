// Part of the SQL Server Compact stand-in: turns the SQL CE forms that the program's SQL uses, and
// that SQLite reads otherwise or rejects, into SQLite ones. Nothing else is touched.
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeDialect
    {
        private static readonly Regex[] From = {
            // The identity of the last insert (GetLastUsedID).
            new Regex(@"@@IDENTITY", RegexOptions.IgnoreCase),
            // The local time now, as ticks: the connection stores dates as ticks (SqlCeConnection).
            new Regex(@"\bGETDATE\(\)", RegexOptions.IgnoreCase),
            // Identity key columns of the schema scripts.
            new Regex(@"\bINT\s+IDENTITY\s+NOT\s+NULL\s+PRIMARY\s+KEY\b", RegexOptions.IgnoreCase),
            // DELETE without FROM (TfrmDeleteZone).
            new Regex(@"^\s*DELETE\s+(?!FROM\b)", RegexOptions.IgnoreCase),
            // STR(number): right-aligned in 10 characters, no decimals (DevicePicker).
            new Regex(@"\bSTR\(", RegexOptions.IgnoreCase),
            // + beside a string literal joins strings (DevicePicker).
            new Regex(@"\+(?=\s*')|(?<='\s*)\+"),
        };

        private static readonly string[] To = {
            "last_insert_rowid()",
            "((CAST(strftime('%s', 'now', 'localtime') AS INTEGER) + 62135596800) * 10000000)",
            "INTEGER PRIMARY KEY AUTOINCREMENT",
            "DELETE FROM ",
            "printf('%10.0f', ",
            "||",
        };

        public static string ToSqlite(string sql)
        {
            for (int i = 0; i < From.Length; i++)
                sql = From[i].Replace(sql, To[i]);
            return sql;
        }
    }
}
