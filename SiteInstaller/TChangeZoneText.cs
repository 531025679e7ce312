/*
 * Loads one zone's real number and name into the dialog. On OK, it writes the edited name to every
 * zone sharing that real number, then redraws the overview tree. The constructor's query must run
 * first, because real_zone both labels the dialog and selects the rows that the update changes.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Lorletor.Utils;

namespace Site_Installer
{
    /// <summary>
    /// Renames a zone from the zone node's menu. Like ZoneNameResolve and TfrmAddNewZone, the name
    /// goes to every zone with the same real number (z.number + ZoneBaseAddress - 1), so the loops
    /// that share the zone keep one name.
    /// </summary>
    public partial class TChangeZoneText : Form
    {
        private TfrmOverview frm_tree;
        /// <summary>
        /// Stays 0 if no zone has the given id; the name box is then left empty.
        /// </summary>
        private int real_zone;

        public TChangeZoneText(int zone_id, TfrmOverview _frm_tree)
        {
            InitializeComponent();

            frm_tree = _frm_tree;
            tbxName.MaxLength = Properties.Settings.Default.MaxTextLength;

            using (IDbCommand cmd = Database.CreateCommand(
                @"SELECT (z.number + p.ZoneBaseAddress - 1) AS RealZone, z.name
                  FROM tblZone z
                  INNER JOIN tblLoop l ON l.LoopID = z.LoopID
                  INNER JOIN tblPanel p ON p.PanelID = l.PanelID
                  WHERE z.zoneid = ?", TSite.DB))
            {
                Database.AddParameter(cmd, "id", zone_id);
                using (IDataReader r = cmd.ExecuteReader())
                    if (r.Read())
                    {
                        real_zone = Convert.ToInt32(r["RealZone"]);
                        tbxName.Text = Convert.ToString(r["name"]);
                    }
            }
            // The 00000 format pads the number to five digits, so zone 12 shows as 00012.
            lblZone.Text = string.Format("{0} {1:00000}", Properties.Resources.Zone, real_zone);
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            using (IDbCommand cmd = Database.CreateCommand(
                @"UPDATE tblZone SET name = ?
                  WHERE ZoneID IN (SELECT z.ZoneID
                                   FROM tblZone z
                                   INNER JOIN tblLoop l ON l.LoopID = z.LoopID
                                   INNER JOIN tblPanel p ON p.PanelID = l.PanelID
                                   WHERE (z.number + p.ZoneBaseAddress - 1) = ?)", TSite.DB))
            {
                // Name is added before number, in the same order as the ? marks in the statement.
                Database.AddParameter(cmd, "name", tbxName.Text);
                Database.AddParameter(cmd, "number", real_zone);
                cmd.ExecuteNonQuery();
            }

            // butOk also carries DialogResult.OK, so the dialog closes once this handler returns.
            frm_tree.RefreshTree();
        }
    }
}
