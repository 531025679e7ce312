/*
 * Defines a two-loop panel model flagged as UL, with no zone LEDs, inputs or output types, and
 * adds four NACs and three relays. Its override of InsertComponents writes one default row per NAC
 * and per relay for a given panel ID, running every insert on the caller's connection and
 * transaction so they succeed or roll back with the rest of that work.
 */
using System.Data;
using Lorletor.Utils;

namespace Lorletor.Panels.UK
{
	public class Ultimate : WiredFirePanel, Lorletor.Utils.IUltimate
	{
		public const byte typeID = 11;

		public override byte TypeID {
			get { return typeID; }
		}

		public override int MaxZones {
			get { return 250; }
		}

		public override int MaxZoneLEDs {
			get { return 0; }
		}

		public override int MaxLoops {
			get { return 2; }
		}

		public override int MaxLoopDevices {
			// 200 devices, equal to the preferred count, where the other models here allow 220.
			get { return 200; }
		}

		public override int MaxPreferedLoopDevices {
			get { return 200; }
		}

		public override int MaxNetworkSize {
			get { return 126; }
		}

		public override decimal MaxLoopCurrent {
			get { return 0.35M; }
		}

		public override decimal MaxSounderCurrent {
			get { return 1.5M; }
		}

		public override decimal LoopVoltage {
			get { return 28.0M; }
		}

		public override int MaxSoundersPerLoop {
			get { return 60; }
		}

		public override int MaxIOPerLoop {
			get { return 20; }
		}

		public override int MaxZMUSpurDevices {
			get { return 20; }
		}

		public override int ConventionalSounderOutputs {
			get { return 2; }
		}

		public override bool SupportLogo {
			get { return false; }
		}

		public override bool IsUL {
			get { return true; }
		}

		public override int Inputs {
			get { return 0; }
		}

		public override Lorletor.Panel.ConfigTransfer.UK.PanelConfig.Panel.OutputTypeID[] Outputs {
			get { return new Lorletor.Panel.ConfigTransfer.UK.PanelConfig.Panel.OutputTypeID[] { }; }
		}

		/// <summary>
		/// Relays and NACs are plain byte properties, not overrides; InsertComponents uses them as
		/// the upper bounds of its numbering loops.
		/// </summary>
		public byte Relays {
			get { return 3; }
		}

		public byte NACs {
			get { return 4; }
		}

		protected override void InsertComponents(int panelID, IDbConnection db, IDbTransaction tx)
		{
			// The seven ? placeholders are filled by position, so the AddParameter calls must
			// follow the column order; each NAC row starts with all four flags false and cadence
			// 91.
			using (IDbCommand cmd = Lorletor.Utils.Database.CreateCommand(@"INSERT INTO tblPanelNAC([panelID], [number], [silence], [fire], [aux], [supervisory], [cadence])
				VALUES (?, ?, ?, ?, ?, ?, ?)", db, tx)) {
				// Numbers run from 1 to NACs inclusive, giving rows 1, 2, 3 and 4.
				for (int nac = 1; nac <= NACs; nac++) {
					Database.AddParameter(cmd, "pid", panelID);
					Database.AddParameter(cmd, "n", nac);
					Database.AddParameter(cmd, "s", false);
					Database.AddParameter(cmd, "f", false);
					Database.AddParameter(cmd, "a", false);
					Database.AddParameter(cmd, "sv", false);
					Database.AddParameter(cmd, "c", 91);
					cmd.ExecuteNonQuery();
					// Clearing lets the next pass bind a fresh set of seven values instead of
					// adding to this one.
					cmd.Parameters.Clear();
				}
			}

			using (IDbCommand cmd = Lorletor.Utils.Database.CreateCommand(@"INSERT INTO tblPanelRelays([panelID], [number], [silence], [fire], [supervisory], [trouble])
				VALUES (?, ?, ?, ?, ?, ?)", db, tx)) {
				// Relay rows 1 to 3 get six positional values, with all four flags false and no
				// cadence column.
				for (int relay = 1; relay <= Relays; relay++) {
					Database.AddParameter(cmd, "pid", panelID);
					Database.AddParameter(cmd, "r", relay);
					Database.AddParameter(cmd, "s", false);
					Database.AddParameter(cmd, "f", false);
					Database.AddParameter(cmd, "sv", false);
					Database.AddParameter(cmd, "t", false);
					cmd.ExecuteNonQuery();
					cmd.Parameters.Clear();
				}
			}
		}
	}
}
