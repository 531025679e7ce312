/*
 * Each instance edits one row of tblIntegratedFanControllerInputs: LoadForIFC builds one control
 * per row, and the constructor copies that row into the check boxes, device pickers, label and
 * index. Once the fields are filled, every edit calls updateDatabase, which rewrites the whole row
 * at once. AddNewToIFC inserts a blank row with the next free index. The context menu's Remove
 * deletes the row and takes the control off its parent. The connection passed in is kept for all
 * later writes.
 */
namespace Site_Installer {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using Lorletor.Reports;
    using Lorletor.Utils;

    public partial class IntFanCtrlInput : UserControl {

        /// <summary>
        /// Primary key of the row this control edits; every UPDATE and DELETE here is keyed on it.
        /// </summary>
        public readonly int IfcInputID;                 
        private readonly IDbConnection db;

        /// <summary>
        /// This constructor has no connection and no row, and it never attaches updateDatabase, so
        /// edits made through it are not saved.
        /// </summary>
        protected IntFanCtrlInput() {
            InitializeComponent();
        }

        /// <summary>
        /// The reader must already be on a row (LoadForIFC calls Read first), and it must supply
        /// every column read below.
        /// </summary>
        public IntFanCtrlInput(IDbConnection db, IDataReader r) {
            InitializeComponent();
            this.db = db;

            this.IfcInputID = Convert.ToInt32(r["IfcInputID"]);
            
            // Loop mode counts as on only when all three target columns are non-null; if even one
            // is NULL, the whole target is treated as unset.
            this.chkLoopMode.Checked = !r.IsDBNull(r.GetOrdinal("targetpaneladdr")) && !r.IsDBNull(r.GetOrdinal("targetloop")) && !r.IsDBNull(r.GetOrdinal("targetaddr"));
            if (this.chkLoopMode.Checked) {
                this.devTarget.Panel   = Convert.ToInt32(r["targetpaneladdr"]);
                this.devTarget.Loop    = Convert.ToInt32(r["targetloop"]);
                this.devTarget.Address = Convert.ToInt32(r["targetaddr"]);
            }

            // The confirm device uses the same all-three-non-null rule as the target. This only
            // loads it; updateDatabase saves it only while loop mode is also on.
            this.chkLoopModeConfirmed.Checked = !r.IsDBNull(r.GetOrdinal("confirmpaneladdr")) && !r.IsDBNull(r.GetOrdinal("confirmloop")) && !r.IsDBNull(r.GetOrdinal("confirmaddr"));
            if (this.chkLoopModeConfirmed.Checked) {
                this.devConfirm.Panel   = Convert.ToInt32(r["confirmpaneladdr"]);
                this.devConfirm.Loop    = Convert.ToInt32(r["confirmloop"]);
                this.devConfirm.Address = Convert.ToInt32(r["confirmaddr"]);
            }

            this.txtLabel.Text   = Convert.ToString(r["label"]);
            // NumericUpDown rejects values outside its 1 to 12 range by throwing, so a stored
            // index outside that range makes construction fail.
            this.numIdx.Value = Convert.ToInt32(r["inputindex"]);

            // The save handlers are attached only after every field is filled, so loading a row
            // does not write it straight back. Each event rewrites the full row, and TextChanged
            // fires on every keystroke in the label.
            this.chkLoopMode.CheckedChanged          += updateDatabase;
            this.chkLoopModeConfirmed.CheckedChanged += updateDatabase;
            this.devTarget.OnChange                  += updateDatabase;
            this.devConfirm.OnChange                 += updateDatabase;
            this.txtLabel.TextChanged                += updateDatabase;
            this.numIdx.ValueChanged                 += updateDatabase;
        }

        /// <summary>
        /// Returns the controls ordered by IfcInputID, so a newly inserted row sorts last.
        /// </summary>
        public static List<IntFanCtrlInput> LoadForIFC(IDbConnection db, int ifcid) {
            List<IntFanCtrlInput> list = new List<IntFanCtrlInput>();
            using (IDbCommand sql = db.CreateCommand()) {
                sql.CommandText = @"SELECT i.*
					FROM tblIntegratedFanControllerInputs i
					WHERE i.IfcID = ?
					ORDER BY i.IfcInputID";
                sql.Parameters.Add(TSite.CreateParameter(sql, "ifcid", ifcid));
                using (IDataReader r = sql.ExecuteReader()) {
                    while (r.Read()) {
                        list.Add(new IntFanCtrlInput(db, r));
                    }
                }
            }
            return list;
        }

        public static void AddNewToIFC(IDbConnection db, int ifcid) {
            int newIdx;
            using (IDbCommand sql = db.CreateCommand()) {
                // COALESCE turns the MAX of no rows into 0, so the first input gets index 1. With
                // indices 1 and 3 present, MAX is 3 and the new index is 4.
                sql.CommandText = @"SELECT COALESCE(MAX(InputIndex), 0) + 1
					FROM tblIntegratedFanControllerInputs
					WHERE IfcID = ?";
                sql.Parameters.Add(TSite.CreateParameter(sql, "ifcid", ifcid));
                newIdx = Convert.ToInt32(sql.ExecuteScalar());
            }
            // numIdx only accepts 1 through 12, so no row is added past that range.
            if (newIdx > 12) {
                // At 13 or more the method returns without inserting and without telling the
                // caller.
                return;
            }
            using (IDbCommand sql = db.CreateCommand()) {
                sql.CommandText = @"INSERT INTO tblIntegratedFanControllerInputs(IfcID, InputIndex)
						VALUES(?, ?)";
                sql.Parameters.Add(TSite.CreateParameter(sql, "ifcid", ifcid));
                sql.Parameters.Add(TSite.CreateParameter(sql, "idx", newIdx));
                sql.ExecuteNonQuery();
            }
        }

        private void chkLoopMode_CheckedChanged(object sender, EventArgs e) {
            this.chkLoopModeConfirmed.Enabled = chkLoopMode.Checked;
            this.devTarget.Enabled = chkLoopMode.Checked;
            this.devConfirm.Enabled = this.chkLoopModeConfirmed.Checked && this.chkLoopMode.Checked;
        }

        private void chkLoopModeConfirmed_CheckedChanged(object sender, EventArgs e) {
            this.devConfirm.Enabled = this.chkLoopModeConfirmed.Checked;
        }

        /// <summary>
        /// The placeholders are positional, so the parameters must be added in the same order as
        /// the SET list and then the WHERE clause. Their names here do not decide which value goes
        /// where.
        /// </summary>
        private void updateDatabase(object sender, EventArgs ea) {
            using (IDbCommand sql = db.CreateCommand()) {
                sql.CommandText = @"UPDATE tblIntegratedFanControllerInputs SET
						targetpaneladdr = ?,
						targetloop = ?,
						targetaddr = ?,
						confirmpaneladdr = ?,
						confirmloop = ?,
						confirmaddr = ?,
						label = ?,
						inputindex = ?
					WHERE ifcinputid = ?";

                if (this.chkLoopMode.Checked) {
                    sql.Parameters.Add(TSite.CreateParameter(sql, "tp", this.devTarget.Panel));
                    sql.Parameters.Add(TSite.CreateParameter(sql, "tl", this.devTarget.Loop));
                    sql.Parameters.Add(TSite.CreateParameter(sql, "ta", this.devTarget.Address));                    
                } else {
                    sql.Parameters.Add(TSite.CreateParameter(sql, "tp", DBNull.Value));
                    sql.Parameters.Add(TSite.CreateParameter(sql, "tl", DBNull.Value));
                    sql.Parameters.Add(TSite.CreateParameter(sql, "ta", DBNull.Value));
                }

                // This applies the same rule that chkLoopMode_CheckedChanged uses to enable
                // devConfirm, so a confirm device is stored only while a target is also stored.
                // Otherwise all three confirm columns are written as NULL.
                if (this.chkLoopModeConfirmed.Checked && this.chkLoopMode.Checked) {
                    sql.Parameters.Add(TSite.CreateParameter(sql, "cp", this.devConfirm.Panel));
                    sql.Parameters.Add(TSite.CreateParameter(sql, "cl", this.devConfirm.Loop));
                    sql.Parameters.Add(TSite.CreateParameter(sql, "ca", this.devConfirm.Address));
                } else {
                    sql.Parameters.Add(TSite.CreateParameter(sql, "cp", DBNull.Value));
                    sql.Parameters.Add(TSite.CreateParameter(sql, "cl", DBNull.Value));
                    sql.Parameters.Add(TSite.CreateParameter(sql, "ca", DBNull.Value));
                }

                sql.Parameters.Add(TSite.CreateParameter(sql, "lbl", this.txtLabel.Text));
                sql.Parameters.Add(TSite.CreateParameter(sql, "idx", numIdx.Value));
                sql.Parameters.Add(TSite.CreateParameter(sql, "id", IfcInputID));

                sql.ExecuteNonQuery();                
            }
        }

        private void cmsRemove_Click(object sender, EventArgs e) {
            using (IDbCommand sql = db.CreateCommand()) {
                sql.CommandText = @"DELETE FROM tblIntegratedFanControllerInputs
					WHERE ifcinputid = ?";
                sql.Parameters.Add(TSite.CreateParameter(sql, "id", IfcInputID));
                sql.ExecuteNonQuery();
            }
            // The database row is deleted first and the control is removed afterwards. If the
            // DELETE throws, the control stays on screen.
            this.Parent.Controls.Remove(this);
        }

    }
}
