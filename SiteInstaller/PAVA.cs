/*
 * Reads the device's output rows from tblDeviceOutputs in outputindex order and binds them to
 * lstOutput with a display name for each. The base form is given the voice annunciator's device
 * ID, and MakeOutputOptions fills the list.
 */
using System;
using System.Data;

using Lorletor.Utils;

namespace Site_Installer
{
    /// <summary>
    /// Output settings of a PA/VA voice annunciator: the device output dialog, with its two
    /// outputs (tblDeviceOutputs.OutputIndex 1 and 2) named Alert and Evacuate.
    /// </summary>
    public partial class PAVA : frmDeviceOutput
    {
        public PAVA(int panelID, int zonedDeviceID)
            : base(panelID, zonedDeviceID, Lorletor.DeviceI.VoiceAnnunciator.DeviceID)
        {
            InitializeComponent();
        }

        protected override void MakeOutputOptions()
        {
            using (IDbCommand cmd = Database.CreateCommand(
                @"SELECT deviceoutputid, outputindex
                  FROM tblDeviceOutputs
                  WHERE zoneddeviceid = ?
                  ORDER BY outputindex", TSite.DB))
            {
                Database.AddParameter(cmd, "zdid", ZonedDeviceID);
                DataTable dt = new DataTable();
                dt.Load(cmd.ExecuteReader());
                // The name column is added after Load, so it is not part of the query result and
                // is filled row by row below.
                dt.Columns.Add("name", typeof(string));
                // Output index 1 becomes Alert; any other index, including 2, becomes Evacuate.
                foreach (DataRow row in dt.Rows)
                    row["name"] = Convert.ToInt32(row["outputindex"]) == 1 ? Properties.Resources.PavaAlert : Properties.Resources.PavaEvacuate;
                lstOutput.DisplayMember = "name";
                lstOutput.DataSource = dt;
            }
        }
    }
}
