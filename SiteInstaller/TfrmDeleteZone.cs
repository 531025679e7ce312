/*
 * Lists the zones of one loop in a read-only grid and deletes the zones whose rows are selected.
 * The constructor fills the grid once from the database. RemoveSelectedZones runs one delete per
 * selected row, matching on the loop and on the zone number shown in the grid.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Resources;
using System.Windows.Forms;

using Lorletor.Utils;

namespace Site_Installer
{
    public partial class TfrmDeleteZone : Form
    {
        /// <summary>
        /// Loop whose zones are listed; set in the constructor and reused as the filter when
        /// deleting.
        /// </summary>
        int loop_id;

        public TfrmDeleteZone(int _loop_id)
        {
            InitializeComponent();

            loop_id = _loop_id;

            //get zone info
            using (IDbCommand cmd = Database.CreateCommand(
            @"SELECT (z.number+p.zonebaseaddress-1) as realzonenumber,
                         MIN(z.name) as Name, COUNT(zd.zoneddeviceid) as DevCount
				FROM tblZone z
                LEFT OUTER JOIN tblZonedDevice zd ON z.zoneid = zd.zoneid
                LEFT OUTER JOIN tblLoop l ON l.LoopID = z.LoopID
                LEFT OUTER JOIN tblPanel p ON p.PanelID = l.PanelID
				WHERE z.loopid = ?
				GROUP BY (z.number+p.zonebaseaddress-1)
				ORDER BY (z.number+p.zonebaseaddress-1)", TSite.DB))
            {
                // Binds the single positional placeholder. Each shown number is the zone's own
                // number offset by its panel's base address, e.g. zone 3 on a panel with base 10
                // shows as 12; MIN picks one name when several zones share that number.
                Database.AddParameter(cmd, "l", loop_id);

                using (IDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        dgvZone.Rows.Add(reader["realzonenumber"],
                                         reader["name"]);
                    }
                }
            }

        }

        public void RemoveSelectedZones()
        {
            using (IDbCommand cmd = Database.CreateCommand(
                @"DELETE tblZone
                  WHERE zoneid in (SELECT z.zoneid
                                   FROM tblZone z
                                   LEFT OUTER JOIN tblZonedDevice zd ON z.zoneid = zd.zoneid
                                   LEFT OUTER JOIN tblLoop l ON l.LoopID = z.LoopID
                                   LEFT OUTER JOIN tblPanel p ON p.PanelID = l.PanelID
                                   WHERE l.loopid = ? AND
                                         (z.number+p.zonebaseaddress-1) = ?)", TSite.DB))
            {
                // Placeholders are positional, so the loop id must be added before the zone
                // number. The same command is reused, so its parameters are cleared after each
                // row; a delete removes every zone on the loop with that shown number.
                foreach (DataGridViewRow row in dgvZone.SelectedRows)
                {
                    Database.AddParameter(cmd, "loopid", loop_id);
                    Database.AddParameter(cmd, "num", row.Cells[colNum.Index].Value);

                    cmd.ExecuteNonQuery();

                    cmd.Parameters.Clear();
                }
            }
        }
    }
}
