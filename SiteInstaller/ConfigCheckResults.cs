/*
 * Lists configuration check results in a read-only grid, all errors first with the error icon and
 * then all warnings with the warning icon, each row giving the check's class name, its message and
 * its component.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Lorletor.Panel.ConfigTransfer.UK;

namespace Site_Installer
{
	public partial class ConfigCheckResults : Form
	{
		public ConfigCheckResults(List<CheckBase> errors, List<CheckBase> warnings)
		{
			InitializeComponent();

			foreach (CheckBase c in errors)
			{
				gridResults.Rows.Add(new object[] { Properties.Resources.Error, c.GetType().Name, c.Message, c.Component });
			}

			foreach (CheckBase c in warnings)
			{
				gridResults.Rows.Add(new object[] { Properties.Resources.Warning, c.GetType().Name, c.Message, c.Component });
			}
			
			gridResults.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader);
		}

        /// <summary>
        /// Hiding Cancel leaves OK as the only button, which closes the dialog with
        /// DialogResult.OK.
        /// </summary>
        public bool ShowCancel
        {
            get { return this.btnCancel.Visible; }
            set { this.btnCancel.Visible = value; }
        }
	}
}
