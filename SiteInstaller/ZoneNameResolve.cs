/*
 * Finds zones on different panels that share one real address but carry different names, and has
 * the user choose one name for them all. DoGlobalZoneNameResolve walks the addresses in order and
 * opens one dialog for each address that has more than one name. The constructor fills the combo
 * with the distinct names at that address and shows the name held by its lowest zone id. OK then
 * writes the chosen text to every zone at that address.
 */
using System.Data;
using System.Windows.Forms;
using Lorletor.Utils;

namespace Site_Installer
{
    public partial class ZoneNameResolve : Form
    {
        /// <summary>
        /// The real address is the zone number plus the panel's ZoneBaseAddress minus one, so zone
        /// 5 on a panel with base 101 is address 105.
        /// </summary>
        public readonly int RealZoneNumber;

        public ZoneNameResolve(int realzonenumber)
        {
            RealZoneNumber = realzonenumber;

            // Must run before the queries below, because it creates the combo and label that they
            // fill.
            InitializeComponent();

            //Read all the current texts (sorted)
            using (IDbCommand com = Database.CreateCommand(
                "SELECT DISTINCT z.name\r\n" +
				"				  FROM tblZone z, tblLoop l, tblPanel p\r\n" +
				"				  WHERE z.LoopID = l.LoopID AND l.PanelID = p.PanelID AND\r\n" +
                "                        (z.number+p.ZoneBaseAddress-1) = ?", TSite.DB))
            {
                Database.AddParameter(com, "no", RealZoneNumber);
                using (IDataReader rdr = com.ExecuteReader())
                    while (rdr.Read())
                        lstCurrentTexts.Items.Add(rdr.GetString(0));
            }


            // The name of the zone with the smallest zoneid at this address is shown in the
            // message as the current name.
            using (IDbCommand com = Database.CreateCommand(
                "SELECT name\r\n" +
				"				  FROM tblZone\r\n" +
				"				  where zoneid IN (SELECT MIN(z.zoneid)\r\n" +
                "                                   FROM tblZone z, tblLoop l, tblPanel p\r\n" +
				"                                   WHERE z.LoopID = l.LoopID AND l.PanelID = p.PanelID AND\r\n" +
                "                                         (z.number+p.ZoneBaseAddress-1) = ?)", TSite.DB))
            {
                Database.AddParameter(com, "no", RealZoneNumber);
                string name = com.ExecuteScalar().ToString();
                lblMessage.Text = string.Format(Properties.Resources.ZoneNameResolveMessage, RealZoneNumber, name);
                this.Text = string.Format(Properties.Resources.ZoneNameResolveTitle, RealZoneNumber);
            }
        }

        public static void DoGlobalZoneNameResolve(Form parent)
        {
            // Grouping by address and name gives one row per distinct name at each address. An
            // address therefore repeats only when its zones disagree, and the ordering puts those
            // repeats next to each other.
            using (IDbCommand com = Database.CreateCommand(
                "SELECT MIN(z.number+p.ZoneBaseAddress-1)\r\n" +
				"				  FROM tblZone z, tblLoop l, tblPanel p\r\n" +
				"                  WHERE z.LoopID = l.LoopID AND l.PanelID = p.PanelID\r\n" +
                "				  GROUP BY (z.number+p.ZoneBaseAddress-1), z.name\r\n" +
				"				  ORDER BY (z.number+p.ZoneBaseAddress-1)", TSite.DB))
            {
                using (IDataReader rdr = com.ExecuteReader())
                {
                    int prev = 0, prevnamed = 0;
                    while (rdr.Read())
                    {
                        int n = rdr.GetInt32(0);
                        // For rows 3, 3, 3, 7, the second 3 opens the dialog and sets prevnamed,
                        // so the third 3 is skipped.
                        if (n == prev)
                        {
                            //Have a duplicate
                            if (n != prevnamed)
                            {
                                //Need to resolve and don't want to keep asking someone if they have already resolved it!
                                using (ZoneNameResolve resolve = new ZoneNameResolve(n))
                                {
                                    resolve.ShowDialog(parent);
                                    prevnamed = n;
                                }
                            }
                        }

                        prev = n;
                    }
                }
            }
        }

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            using (IDbCommand com = Database.CreateCommand(
                "UPDATE tblZone SET name = ?\r\n" +
                "                  WHERE zoneid in (SELECT z.zoneid\r\n" +
				"				                   FROM tblZone z, tblLoop l, tblPanel p\r\n" +
				"				                   WHERE z.LoopID = l.LoopID AND l.PanelID = p.PanelID AND\r\n" +
                "                                         (z.number+p.ZoneBaseAddress-1) = ?)", TSite.DB))
            {
                // Text is used rather than the selected item, so a newly typed name is accepted as
                // well as a listed one.
                Database.AddParameter(com, "name", lstCurrentTexts.Text);
                Database.AddParameter(com, "no", RealZoneNumber);
                com.ExecuteNonQuery();
            }
        }
    }
}
