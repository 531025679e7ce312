/*
 * Edits one row of tblFanControllerChannel through a user control. Assigning ChannelID runs
 * loadSettings, which fills the label, output, enabled flag and loop-mode devices while the
 * loading flag is raised. Afterwards every edit is routed to updateDatabase, which rewrites the
 * whole row and then refreshes the tree node's text. When loop mode or loop confirm is off, its
 * panel, loop and address columns are stored as NULL.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

namespace Site_Installer
{
	public partial class FanControllerChannel : UserControl
	{
		/// <summary>
		/// Setting this reloads every control from the database; writing channelID directly skips
		/// the reload.
		/// </summary>
		public int ChannelID
		{
			get { return channelID; }
			set
			{
				channelID = value;
				loadSettings();
			}
		}
		/// <summary>
		/// updateDatabase uses this as the WHERE key, so it must match an existing row for writes
		/// to land.
		/// </summary>
		public int channelID;

		/// <summary>
		/// Raised while loadSettings assigns controls, so the change handlers those assignments
		/// fire do not write half-loaded values back.
		/// </summary>
		private bool loading;

		/// <summary>
		/// Filled from the channel column on load and used only to build the default tree label.
		/// </summary>
		public int ChannelNumber;

		/// <summary>
		/// Tree node that mirrors the label after each write; null skips that step.
		/// </summary>
		public TreeNode component;

		#region Designer

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FanControllerChannel));
			this.chkLoopConfirm = new System.Windows.Forms.CheckBox();
			this.chkLoopMode = new System.Windows.Forms.CheckBox();
			this.txtLabel = new System.Windows.Forms.TextBox();
			this.chkEnabled = new System.Windows.Forms.CheckBox();
			this.devConfirm = new Site_Installer.DevicePicker();
			this.devTarget = new Site_Installer.DevicePicker();
			this.deviceOutput = new Site_Installer.DeviceOutput();
			this.SuspendLayout();
			// 
			// chkLoopConfirm
			// 
			this.chkLoopConfirm.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.chkLoopConfirm, "chkLoopConfirm");
			this.chkLoopConfirm.FlatStyle = Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.chkLoopConfirm.Name = "chkLoopConfirm";
			this.chkLoopConfirm.UseVisualStyleBackColor = true;
			this.chkLoopConfirm.CheckedChanged += new System.EventHandler(this.chkLoopConfirm_CheckedChanged);
			// 
			// chkLoopMode
			// 
			this.chkLoopMode.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkLoopMode.FlatStyle = Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			resources.ApplyResources(this.chkLoopMode, "chkLoopMode");
			this.chkLoopMode.Name = "chkLoopMode";
			this.chkLoopMode.UseVisualStyleBackColor = true;
			this.chkLoopMode.CheckedChanged += new System.EventHandler(this.chkLoopMode_CheckedChanged);
			// 
			// txtLabel
			// 
			resources.ApplyResources(this.txtLabel, "txtLabel");
			this.txtLabel.Name = "txtLabel";
			this.txtLabel.TextChanged += new System.EventHandler(this.updateDatabase);
			// 
			// chkEnabled
			// 
			this.chkEnabled.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.chkEnabled, "chkEnabled");
			this.chkEnabled.FlatStyle = Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.chkEnabled.Name = "chkEnabled";
			this.chkEnabled.UseVisualStyleBackColor = true;
			this.chkEnabled.CheckedChanged += new System.EventHandler(this.updateDatabase);
			// 
			// devConfirm
			// 
			this.devConfirm.Address = 0;
			resources.ApplyResources(this.devConfirm, "devConfirm");
			this.devConfirm.Loop = 0;
			this.devConfirm.Name = "devConfirm";
			this.devConfirm.Panel = 0;
			this.devConfirm.TableColumn = "ZonedDeviceID";
			this.devConfirm.TableName = "tblZonedDeviceInputs";
			this.devConfirm.OnChange += new System.EventHandler(this.updateDatabase);
			// 
			// devTarget
			// 
			this.devTarget.Address = 0;
			resources.ApplyResources(this.devTarget, "devTarget");
			this.devTarget.Loop = 0;
			this.devTarget.Name = "devTarget";
			this.devTarget.Panel = 0;
			this.devTarget.TableColumn = "ZonedDeviceID";
			this.devTarget.TableName = "tblDeviceOutputs";
			this.devTarget.OnChange += new System.EventHandler(this.updateDatabase);
			// 
			// deviceOutput
			// 
			this.deviceOutput.AddressMode = TfrmAllocation.AllocationType.GlobalAddress;
			this.deviceOutput.AllowAnyZone2Devices = false;
			this.deviceOutput.AllowPulsing = true;
			resources.ApplyResources(this.deviceOutput, "deviceOutput");
			this.deviceOutput.DeviceOutputID = 0;
			this.deviceOutput.MinStages = 0;
			this.deviceOutput.Name = "deviceOutput";
			// 
			// FanControllerChannel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
			this.Controls.Add(this.devConfirm);
			this.Controls.Add(this.devTarget);
			this.Controls.Add(this.chkLoopConfirm);
			this.Controls.Add(this.chkLoopMode);
			this.Controls.Add(this.txtLabel);
			this.Controls.Add(this.chkEnabled);
			this.Controls.Add(this.deviceOutput);
			this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.Name = "FanControllerChannel";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion Designer

		public FanControllerChannel()
		{
			// Handlers are wired here, but controls keep designer values until ChannelID is set.
			this.InitializeComponent();
		}

		private void loadSettings()
		{
			using (IDbCommand cmd = TSite.DB.CreateCommand())
			{
				cmd.CommandText =
					"SELECT text, deviceoutputid, enabled,\r\n" +
					"		targetpaneladdr, targetloop, targetaddr,\r\n" +
					"		confirmpaneladdr, confirmloop, confirmaddr,\r\n" +
					"		channel\r\n" +
					"	FROM tblFanControllerChannel\r\n" +
					"	WHERE fanctrlrchid = ?";
				cmd.Parameters.Add(TSite.CreateParameter(cmd, "id", channelID));
	
				// Resetting the flag in finally keeps a failed read from leaving the control
				// unable to save.
				loading = true;
				try
				{
				using (IDataReader reader = cmd.ExecuteReader())
				// If no row matches, the controls keep their previous values.
				while (reader.Read())
				{
					// Convert.ToString turns a NULL label into an empty string.
					txtLabel.Text = Convert.ToString(reader["text"]);
					// deviceoutputid must not be NULL, since GetInt32 throws on DBNull.
					deviceOutput.DeviceOutputID = reader.GetInt32(1);
					// Convert.ToBoolean throws on DBNull, so enabled must not be NULL.
					chkEnabled.Checked = Convert.ToBoolean(reader["enabled"]);

					// Loop mode is on only when all three target columns are set; the confirm
					// device is read only inside that case.
					if (!reader.IsDBNull(3) && !reader.IsDBNull(4) && !reader.IsDBNull(5))
					{
						devTarget.Panel = reader.GetInt32(3);
						devTarget.Loop = reader.GetInt32(4);
						devTarget.Address = reader.GetInt32(5);

						// This fires chkLoopMode_CheckedChanged, enabling devTarget and
						// chkLoopConfirm; the write it might trigger is blocked by loading.
						chkLoopMode.Checked = true;

						// A partly filled confirm triple, such as NULL only in confirmaddr, loads
						// as confirm off.
						if (!reader.IsDBNull(6) && !reader.IsDBNull(7) && !reader.IsDBNull(8))
						{
							devConfirm.Panel = reader.GetInt32(6);
							devConfirm.Loop = reader.GetInt32(7);
							devConfirm.Address = reader.GetInt32(8);

							chkLoopConfirm.Checked = true;
						}
						else
						{
							chkLoopConfirm.Checked = false;
						}
					}
					else
					{
						chkLoopMode.Checked = false;
						chkLoopConfirm.Checked = false;
					}

					ChannelNumber = reader.GetInt32(9);
				}
				}
				finally
				{
					loading = false;
				}
			}
		}

		private void chkLoopMode_CheckedChanged(object sender, EventArgs e)
		{
			// chkLoopConfirm is disabled here but keeps its Checked value.
			devTarget.Enabled = chkLoopMode.Checked;
			chkLoopConfirm.Enabled = chkLoopMode.Checked;

			// Turning the mode on writes nothing until a device is picked, which fires
			// devTarget.OnChange; turning it off writes at once.
			if (!chkLoopMode.Checked)
			{
				devConfirm.Enabled = false;
				updateDatabase(sender, e);
			}
		}

		private void chkLoopConfirm_CheckedChanged(object sender, EventArgs e)
		{
			devConfirm.Enabled = chkLoopConfirm.Checked;

			// As with loop mode, only turning this off writes at once.
			if (!chkLoopConfirm.Checked)
			{
				updateDatabase(sender, e);
			}
		}

		private void updateDatabase(object sender, EventArgs e)
		{
			// Handlers fire before the control is hosted and during loading; both cases skip the
			// write.
			if (Parent != null && !loading)
			{
				using (IDbCommand com = TSite.DB.CreateCommand())
				{
					com.CommandText =
						"UPDATE tblFanControllerChannel SET\r\n" +
						"		text = ?,\r\n" +
						"		enabled = ?,\r\n" +
						"		targetpaneladdr = ?,\r\n" +
						"		targetloop = ?,\r\n" +
						"		targetaddr = ?,\r\n" +
						"		confirmpaneladdr = ?,\r\n" +
						"		confirmloop = ?,\r\n" +
						"		confirmaddr = ?\r\n" +
						"	WHERE fanctrlrchid = ?";

					// The ? placeholders are filled by position, so parameters must be added in
					// the order the columns appear.
					com.Parameters.Add(TSite.CreateParameter(com, "txt", txtLabel.Text));
					com.Parameters.Add(TSite.CreateParameter(com, "ena", chkEnabled.Checked));

					if (chkLoopMode.Checked)
					{
						com.Parameters.Add(TSite.CreateParameter(com, "tp", devTarget.Panel));
						com.Parameters.Add(TSite.CreateParameter(com, "tl", devTarget.Loop));
						com.Parameters.Add(TSite.CreateParameter(com, "ta", devTarget.Address));
					}
					else
					{
						// NULL in all three columns is what loadSettings reads back as the mode
						// being off.
						com.Parameters.Add(TSite.CreateParameter(com, "tp", DBNull.Value));
						com.Parameters.Add(TSite.CreateParameter(com, "tl", DBNull.Value));
						com.Parameters.Add(TSite.CreateParameter(com, "ta", DBNull.Value));
					}

					// The confirm columns depend on this box alone, not on loop mode.
					if (chkLoopConfirm.Checked)
					{
						com.Parameters.Add(TSite.CreateParameter(com, "cp", devConfirm.Panel));
						com.Parameters.Add(TSite.CreateParameter(com, "cl", devConfirm.Loop));
						com.Parameters.Add(TSite.CreateParameter(com, "ca", devConfirm.Address));
					}
					else
					{
						com.Parameters.Add(TSite.CreateParameter(com, "cp", DBNull.Value));
						com.Parameters.Add(TSite.CreateParameter(com, "cl", DBNull.Value));
						com.Parameters.Add(TSite.CreateParameter(com, "ca", DBNull.Value));
					}

					// Added last because the WHERE placeholder comes after the eight SET
					// placeholders.
					com.Parameters.Add(TSite.CreateParameter(com, "id", channelID));
	
					com.ExecuteNonQuery();
				}

				// This is reached only after ExecuteNonQuery returns, so a failed write leaves the
				// node's old text.
				if (component != null)
				{
					if (txtLabel.Text.Length != 0)
					{
						component.Text = txtLabel.Text;
					}
					else
					{
						// An empty label falls back to the default text with the channel number.
						component.Text = string.Format(Properties.FanController.DefaultChannelLabel, ChannelNumber);
					}
				}
			}
		}
	}
}
