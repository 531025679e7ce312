/*
 * Every query and write here goes through the caller's transaction, so the dialog itself neither
 * commits nor rolls back anything. The constructor lists the panel's loops, all ticked, and keeps
 * their IDs in the same order. On OK the ticked loops become the targets. Each estimated device
 * entry of the source loop is then split over those targets: other loops get new copied rows, and
 * the source row either keeps its own share or is deleted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Lorletor.Panels.UK;
using Lorletor.Utils;

namespace Site_Installer.LoopCalc
{
    /// <summary>
    /// Spreads the estimated devices of one loop evenly over the panel's loops the user ticks:
    /// each entry's amount is split, the first loops taking one more where it does not divide
    /// (10 over 3 loops gives 4, 3, 3). A zone monitor unit's spur goes with each share. Writes
    /// run on the caller's transaction, which the caller commits on OK.
    /// </summary>
    public partial class DlgDistribute : Form
    {
        /// <summary>
        /// Passed to every command so that reads see the caller's uncommitted writes and the
        /// changes made here commit or roll back together.
        /// </summary>
        IDbTransaction tx;
        int mLoopID;
        /// <summary>
        /// Parallel to clbLoops.Items: the item at index i stands for mLoopIDs[i], which is how
        /// cmdOK_Click maps ticked indices back to loop IDs.
        /// </summary>
        List<int> mLoopIDs = new List<int>();

        /// <param name="product">The panel product chosen in the calculator; the spread does not
        /// depend on it.</param>
        /// <param name="loopID">The tblLoop.LoopID whose estimated devices are spread.</param>
        public DlgDistribute(PanelBase panel, XMLPanelProduct product, int loopID, IDbTransaction tx)
        {
            InitializeComponent();

            this.tx = tx;
            mLoopID = loopID;

            // The source loop is listed among the others, so ticking it lets it keep a share
            // instead of losing its entries.
            using (IDbCommand cmd = Database.CreateCommand(
                @"SELECT LoopID, LoopNumber
                  FROM tblLoop
                  WHERE PanelID = ?
                  ORDER BY LoopNumber", TSite.DB, tx))
            {
                Database.AddParameter(cmd, "panel", panel.ID);
                using (IDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        mLoopIDs.Add(Convert.ToInt32(reader["LoopID"]));
                        clbLoops.Items.Add(string.Format(Properties.Resources.LoopNumber, reader["LoopNumber"]), true);
                    }
            }
        }

        /// <summary>
        /// Returns without closing the dialog when nothing is ticked or the user does not answer
        /// Yes, so nothing is written in either case.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            List<int> targets = new List<int>();
            foreach (int index in clbLoops.CheckedIndices)
                targets.Add(mLoopIDs[index]);

            if (targets.Count == 0 ||
                MessageBox.Show(this, Properties.Resources.DistributeConfirmMsg, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            Distribute(targets);
            // Set only after Distribute returns, so an exception from a write leaves the dialog
            // open without an OK result.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Splits every estimated device entry of this loop over targets.
        /// </summary>
        void Distribute(List<int> targets)
        {
            // All rows are read and the reader is closed before the inserts, updates and deletes
            // below run on the same connection and transaction. COALESCE turns a null Amount into
            // 0, and an entry whose amount is 0 gets no share anywhere and is deleted.
            List<object[]> entries = new List<object[]>();
            using (IDbCommand cmd = Database.CreateCommand(
                @"SELECT EstimatedDeviceID, DeviceType, ProductCode, Config, COALESCE(Amount,0) AS Amount
                  FROM tblEstimatedDevice
                  WHERE LoopID = ?", TSite.DB, tx))
            {
                Database.AddParameter(cmd, "id", mLoopID);
                using (IDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        object[] entry = new object[reader.FieldCount];
                        reader.GetValues(entry);
                        entries.Add(entry);
                    }
            }

            foreach (object[] entry in entries)
            {
                int id = Convert.ToInt32(entry[0]);
                int amount = Convert.ToInt32(entry[4]);
                int ownShare = 0;
                for (int i = 0; i < targets.Count; i++)
                {
                    // Integer division plus one for the first amount % count targets. For example,
                    // 10 over 3 loops gives 3 + 1 = 4 for i = 0, then 3 and 3. For 2 over 3 loops
                    // it gives 1, 1, 0, and the loop with 0 gets no copy.
                    int share = amount / targets.Count + (i < amount % targets.Count ? 1 : 0);
                    if (targets[i] == mLoopID)
                        ownShare = share;
                    else if (share > 0)
                        xCopyEntry(id, entry, targets[i], share);
                }

                // If the source loop was not ticked, or its share came out as 0, ownShare stays 0
                // and the original entry is removed.
                if (ownShare > 0)
                    using (IDbCommand cmd = Database.CreateCommand(
                        "UPDATE tblEstimatedDevice SET Amount = ? WHERE EstimatedDeviceID = ?", TSite.DB, tx))
                    {
                        Database.AddParameter(cmd, "amount", ownShare);
                        Database.AddParameter(cmd, "id", id);
                        cmd.ExecuteNonQuery();
                    }
                else
                {
                    // The extra product rows are deleted before the entry they belong to.
                    using (IDbCommand cmd = Database.CreateCommand(
                        "DELETE FROM tblEstimatedDeviceExtraProds WHERE EstimatedDeviceID = ?", TSite.DB, tx))
                    {
                        Database.AddParameter(cmd, "id", id);
                        cmd.ExecuteNonQuery();
                    }
                    using (IDbCommand cmd = Database.CreateCommand(
                        "DELETE FROM tblEstimatedDevice WHERE EstimatedDeviceID = ?", TSite.DB, tx))
                    {
                        Database.AddParameter(cmd, "id", id);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Adds a copy of the entry with the given amount to another loop, with its spur.
        /// </summary>
        void xCopyEntry(int id, object[] entry, int loopID, int amount)
        {
            int spurLength = 0;
            List<DlgZMU.ZMUProduct> spur = new List<DlgZMU.ZMUProduct>();
            // The spur cable length and spur products gathered here are written onto the copy, so
            // every share carries its own spur.
            DlgZMU.sGetZMUProducts(false, id, ref spurLength, spur);

            int newID;
            using (IDbCommand cmd = Database.CreateCommand(
                @"INSERT INTO tblEstimatedDevice(LoopID, DeviceType, ProductCode, Config, Amount, SpurCableLength)
                  VALUES(?, ?, ?, ?, ?, ?)", TSite.DB, tx))
            {
                Database.AddParameter(cmd, "loop", loopID);
                Database.AddParameter(cmd, "type", entry[1]);
                Database.AddParameter(cmd, "code", entry[2]);
                Database.AddParameter(cmd, "config", entry[3]);
                Database.AddParameter(cmd, "amount", amount);
                Database.AddParameter(cmd, "spur", spurLength);
                cmd.ExecuteNonQuery();
                // Read right after this insert and inside the same transaction, before any spur
                // rows are inserted, so @@IDENTITY still holds the new entry's ID.
                newID = Database.GetLastUsedID(TSite.DB, tx);
            }

            using (IDbCommand cmd = Database.CreateCommand(
                @"INSERT INTO tblEstimatedDeviceExtraProds(EstimatedDeviceID, ProductCode, Amount)
                  VALUES(?, ?, ?)", TSite.DB, tx))
                foreach (DlgZMU.ZMUProduct p in spur)
                {
                    Database.AddParameter(cmd, "id", newID);
                    Database.AddParameter(cmd, "code", p.ProductCode);
                    Database.AddParameter(cmd, "amount", p.Amount);
                    cmd.ExecuteNonQuery();
                    // AddParameter appends to the collection, so without this each following row
                    // would carry the previous row's parameters as well.
                    cmd.Parameters.Clear();
                }
        }
    }
}
