/*
 * A dialog that lists the zone numbers in a loop's panel range that this loop does not yet have,
 * lets the user rename them and select rows, and adds the selected zones to the loop. The
 * constructor runs three queries in turn: names for every real zone number (number +
 * ZoneBaseAddress − 1) across the site, the numbers already on this loop, and the panel's zone
 * limits. It then fills the grid from them. OK renames same-numbered zones everywhere and inserts
 * one new zone row per selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Lorletor.Utils;

namespace Site_Installer
{
	public class TfrmAddNewZone : Form
	{
		private int maxZones, maxZoneLEDs;
		private int zoneBaseAddress = 1;
		public readonly int loopid;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butOk;
		private System.Windows.Forms.DataGridView dgvZone;
		private System.Windows.Forms.DataGridViewTextBoxColumn colNumber;
		private System.Windows.Forms.DataGridViewTextBoxColumn colName;
		private System.Windows.Forms.DataGridViewImageColumn colIsNew;

		public TfrmAddNewZone(int _loop_id)
		{
			InitializeComponent();

			this.loopid = _loop_id;

			// Keyed by real zone number; when several loops share a number, MIN picks one name.
			Dictionary<int, string> existingZones = new Dictionary<int, string>();
			List<int> assignedZones = new List<int>();

			using (IDbCommand c = Database.CreateCommand(@"SELECT (z.number + p.ZoneBaseAddress - 1) AS RealZone, MIN(z.name) as name
                  FROM tblZone z
                  INNER JOIN tblLoop l ON l.LoopID = z.LoopID
                  INNER JOIN tblPanel p ON p.PanelID = l.PanelID
                  GROUP BY (z.number + p.ZoneBaseAddress - 1)
                  ORDER BY (z.number + p.ZoneBaseAddress - 1)", TSite.DB))
			using (IDataReader r = c.ExecuteReader()) {
				while (r.Read())
					existingZones.Add(r.GetInt32(0), r.GetString(1));
			}

			// Numbers already on this loop; these are left out of the grid.
			using (IDbCommand c = Database.CreateCommand(@"SELECT (z.number + p.ZoneBaseAddress - 1) AS RealZone, MIN(z.name) as name
                  FROM tblZone z
                  INNER JOIN tblLoop l ON l.LoopID = z.LoopID
                  INNER JOIN tblPanel p ON p.PanelID = l.PanelID
                  WHERE l.loopid = ?
                  GROUP BY (z.number + p.ZoneBaseAddress - 1)
                  ORDER BY (z.number + p.ZoneBaseAddress - 1)", TSite.DB)) {
				Database.AddParameter(c, "l", loopid);
				using (IDataReader r = c.ExecuteReader())
					while (r.Read())
						assignedZones.Add(r.GetInt32(0));
			}

			using (IDbCommand c = Database.CreateCommand(@"SELECT maxzones, maxzoneleds, p.zonebaseaddress
				FROM tblpanelType pt, tblpanel p, tblloop l
				WHERE l.panelid = p.panelid
				AND p.paneltypeid = pt.paneltypeid
				AND l.loopid = ?", TSite.DB)) {
				Database.AddParameter(c, "l", loopid);
				using (IDataReader r = c.ExecuteReader()) {
					// With no matching row, maxZones stays 0, so the grid stays empty.
					if (r.Read()) {
						this.maxZones = r.GetInt32(0);
						this.maxZoneLEDs = r.GetInt32(1);
						this.zoneBaseAddress = r.GetInt32(2);
					}
				}
			}

			Image newImage = Site_Installer.Properties.Resources.Add;
			Bitmap existingImage = new System.Drawing.Bitmap(1, 1);
			// The range covers the panel's real numbers, e.g. base 17 with 8 zones gives 17 to 24.
			for (int i = zoneBaseAddress; i <= zoneBaseAddress + maxZones - 1; i++) {
				if (assignedZones.Contains(i)) continue;
				bool containKey = existingZones.ContainsKey(i);
				// A number that is already used elsewhere keeps its name and gets a blank 1×1
				// image; an unused number gets a default name and the Add icon.
				dgvZone.Rows.Add(i, containKey ? existingZones[i] : Site_Installer.Properties.Resources.Zone + " " + i, containKey ? (Image)existingImage : (Image)newImage);
			}

			this.colName.MaxInputLength = Properties.Settings.Default.MaxTextLength;
		}

		private void butOk_Click(object sender, EventArgs e)
		{
			using (IDbCommand cUpdate = Database.CreateCommand(@"UPDATE tblZone SET name = ?
                  WHERE ZoneID in (SELECT z.zoneID
                                   FROM tblZone z
                                   INNER JOIN tblLoop l ON l.LoopID = z.LoopID
                                   INNER JOIN tblPanel p ON p.PanelID = l.PanelID
                                   WHERE (z.number + p.ZoneBaseAddress - 1) = ?)", TSite.DB))
			using (IDbCommand cInsert = Database.CreateCommand(@"INSERT INTO tblZone(name, number, loopid) VALUES(?, ?, ?)", TSite.DB)) {

				// Holds the highest local number selected (real − base + 1), e.g. real 20 with
				// base 17 gives 4.
				int maxSelected = -1;
				foreach (DataGridViewRow row in dgvZone.SelectedRows)
					maxSelected = Math.Max(maxSelected, Convert.ToInt32(row.Cells[this.colNumber.Index].Value) - zoneBaseAddress + 1);

				// A zone LED limit of 0 means no check is made; choosing Cancel returns before
				// anything is written.
				if (maxZoneLEDs > 0 && maxSelected > maxZoneLEDs && MessageBox.Show(this, Site_Installer.Properties.Resources.CheckMaxLEDsReached, Site_Installer.Properties.Resources.PleaseConfirm, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
					return;

				foreach (DataGridViewRow row in dgvZone.SelectedRows) {
					// Renames every existing zone with this real number on any loop, so the names
					// stay consistent with the new zone.
					Database.AddParameter(cUpdate, "name", row.Cells[this.colName.Index].Value);
					Database.AddParameter(cUpdate, "number", (int)row.Cells[this.colNumber.Index].Value);
					cUpdate.ExecuteNonQuery();
					// Placeholders are positional, so the parameters are cleared and added again
					// for each row in the same order.
					cUpdate.Parameters.Clear();

					Database.AddParameter(cInsert, "name", row.Cells[this.colName.Index].Value);
					// The stored number is local to the panel, converted back from the real number
					// shown in the grid.
					Database.AddParameter(cInsert, "number", (int)row.Cells[this.colNumber.Index].Value - zoneBaseAddress + 1);
					Database.AddParameter(cInsert, "loop", loopid);
					cInsert.ExecuteNonQuery();
					cInsert.Parameters.Clear();
				}

			}

			// OK is returned even when no rows were selected and nothing was written.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TfrmAddNewZone));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.butCancel = new System.Windows.Forms.Button();
			this.butOk = new System.Windows.Forms.Button();
			this.dgvZone = new System.Windows.Forms.DataGridView();
			this.colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colIsNew = new System.Windows.Forms.DataGridViewImageColumn();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvZone)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.butCancel, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.butOk, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.dgvZone, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// butCancel
			// 
			this.butCancel.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.butCancel, "butCancel");
			this.butCancel.FlatStyle = Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.butCancel.Name = "butCancel";
			this.butCancel.UseVisualStyleBackColor = true;
			// 
			// butOk
			// 
			this.butOk.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.butOk, "butOk");
			this.butOk.FlatStyle = Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.butOk.Name = "butOk";
			this.butOk.UseVisualStyleBackColor = true;
			this.butOk.Click += new System.EventHandler(this.butOk_Click);
			// 
			// dgvZone
			// 
			this.dgvZone.AllowUserToAddRows = false;
			this.dgvZone.AllowUserToDeleteRows = false;
			this.dgvZone.AllowUserToResizeColumns = false;
			this.dgvZone.AllowUserToResizeRows = false;
			this.dgvZone.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
			this.dgvZone.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvZone.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colNumber,
			this.colName,
			this.colIsNew});
			this.tableLayoutPanel1.SetColumnSpan(this.dgvZone, 2);
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.HotTrack;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvZone.DefaultCellStyle = dataGridViewCellStyle1;
			resources.ApplyResources(this.dgvZone, "dgvZone");
			this.dgvZone.Name = "dgvZone";
			this.dgvZone.RowHeadersVisible = false;
			this.dgvZone.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dgvZone.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvZone.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			// 
			// colNumber
			// 
			this.colNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources(this.colNumber, "colNumber");
			this.colNumber.Name = "colNumber";
			this.colNumber.ReadOnly = true;
			// 
			// colName
			// 
			this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.colName, "colName");
			this.colName.Name = "colName";
			// 
			// colIsNew
			// 
			this.colIsNew.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colIsNew.HeaderText = Site_Installer.Properties.Report.ReportPrefix;
			this.colIsNew.Name = "colIsNew";
			this.colIsNew.ReadOnly = true;
			resources.ApplyResources(this.colIsNew, "colIsNew");
			// 
			// TfrmAddNewZone
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = Site_Installer.Properties.Settings.Default.BackgroundColour;
			this.Controls.Add(this.tableLayoutPanel1);
			this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.DataBindings.Add(new System.Windows.Forms.Binding("Opacity", Site_Installer.Properties.Settings.Default, "PopupOpacity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TfrmAddNewZone";
			this.Opacity = Site_Installer.Properties.Settings.Default.PopupOpacity;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvZone)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
