/*
 * Loads one tblSite row into the text boxes and writes the whole row back on every text change.
 * The constructor takes the site ID from the tree's selected node and fills the boxes while
 * initialising is set, so the TextChanged events those fills raise save nothing. Clearing the flag
 * at the end of the constructor turns saving on.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Lorletor.Utils;

namespace Site_Installer
{
    /// <summary>
    /// Editor for the site node: the site's name, address and contact details from tblSite.
    /// Each change is saved at once; the name is also the node's text.
    /// </summary>
    public partial class TfrmSiteDetails : UserControl
    {
        private TfrmOverview frm_tree;
        private int site_id;
        /// <summary>
        /// True until the constructor has filled every box; tbx_TextChanged returns at once while
        /// it is set.
        /// </summary>
        private bool initialising = true;

        /// <summary>
        /// Edits the site of the tree's selected node.
        /// </summary>
        public TfrmSiteDetails(TfrmOverview _frm_tree)
        {
            InitializeComponent();

            frm_tree = _frm_tree;
            site_id = frm_tree.SelectedNode.ID;

            using (IDbCommand cmd = Database.CreateCommand(
                @"SELECT Name, Address1, Address2, Address3, PostCode,
                         SiteText, Comments, Tel, Fax, Email
                  FROM tblSite
                  WHERE SiteID = ?", TSite.DB))
            {
                Database.AddParameter(cmd, "id", site_id);
                // If no row matches, the boxes stay empty, and later edits run an UPDATE that
                // matches no row.
                using (IDataReader reader = cmd.ExecuteReader())
                    if (reader.Read())
                    {
                        // Convert.ToString turns a DBNull column into an empty string, so after
                        // the first edit every NULL field of the row is stored as an empty string.
                        tbxName.Text = Convert.ToString(reader["Name"]);
                        tbxAddress1.Text = Convert.ToString(reader["Address1"]);
                        tbxAddress2.Text = Convert.ToString(reader["Address2"]);
                        tbxAddress3.Text = Convert.ToString(reader["Address3"]);
                        tbxPostCode.Text = Convert.ToString(reader["PostCode"]);
                        tbxSiteText.Text = Convert.ToString(reader["SiteText"]);
                        tbxComments.Text = Convert.ToString(reader["Comments"]);
                        tbxTel.Text = Convert.ToString(reader["Tel"]);
                        tbxFax.Text = Convert.ToString(reader["Fax"]);
                        tbxEmail.Text = Convert.ToString(reader["Email"]);
                    }
            }

            initialising = false;
        }

        private void tbx_TextChanged(object sender, EventArgs e)
        {
            if (initialising)
                return;

            // Any box's change writes all ten fields, so each keystroke runs one UPDATE for the
            // whole row.
            using (IDbCommand cmd = Database.CreateCommand(
                @"UPDATE tblSite
                  SET Name = ?, Address1 = ?, Address2 = ?, Address3 = ?, PostCode = ?,
                      SiteText = ?, Comments = ?, Tel = ?, Fax = ?, Email = ?
                  WHERE SiteID = ?", TSite.DB))
            {
                // The command uses ? placeholders, so these calls must follow the order of the ?
                // marks in the SQL, with the ID last.
                Database.AddParameter(cmd, "name", tbxName.Text);
                Database.AddParameter(cmd, "a1", tbxAddress1.Text);
                Database.AddParameter(cmd, "a2", tbxAddress2.Text);
                Database.AddParameter(cmd, "a3", tbxAddress3.Text);
                Database.AddParameter(cmd, "pc", tbxPostCode.Text);
                Database.AddParameter(cmd, "text", tbxSiteText.Text);
                Database.AddParameter(cmd, "comments", tbxComments.Text);
                Database.AddParameter(cmd, "tel", tbxTel.Text);
                Database.AddParameter(cmd, "fax", tbxFax.Text);
                Database.AddParameter(cmd, "email", tbxEmail.Text);
                Database.AddParameter(cmd, "id", site_id);
                cmd.ExecuteNonQuery();
            }

            // Only edits in the name box are copied to the node's text.
            if (sender == tbxName)
                frm_tree.SelectedNode.Text = tbxName.Text;
        }
    }
}
