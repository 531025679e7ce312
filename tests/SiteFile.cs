using System;
using System.Data;
using System.IO;
using Site_Installer;
using SiteDatabase = Lorletor.Panel.ConfigTransfer.UK.Database;

namespace Tests
{
    /// <summary>
    /// A new site file in a folder of its own, opened as the program's site (TSite.Load), for the
    /// screens under test; deleted again on Dispose.
    /// </summary>
    internal sealed class SiteFile : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
        public readonly string FileName;
        public readonly IDbConnection DB;

        public SiteFile()
        {
            Directory.CreateDirectory(Folder);
            FileName = Path.Combine(Folder, "site.sdf");
            DB = SiteDatabase.CreateNew(FileName, true);
            TSite.Load(DB, null);
        }

        /// <summary>The first column of the first row of a query whose values are given in order.</summary>
        public object Scalar(string sql, params object[] values)
        {
            using (IDbCommand cmd = Lorletor.Utils.Database.CreateCommand(sql, DB))
            {
                for (int i = 0; i < values.Length; i++)
                    Lorletor.Utils.Database.AddParameter(cmd, "@p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            DB.Close();
            Directory.Delete(Folder, true);
        }
    }
}
