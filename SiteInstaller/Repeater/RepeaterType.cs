/*
 * Describes the repeater models an installer can configure and uploads rule tables to them over a
 * serial line. The abstract RepeaterType gives each model its numeric ID, output and rule limits,
 * the input types that can trigger it, and whether logic and manual rules apply. sTryCreate turns
 * a stored ID back into a model instance by reflection. Models that can be programmed return an
 * Upload from CreateUpload. Its Begin runs a fixed exchange: wait for OK, swap version numbers,
 * send a packet with the rule count, then send one checksummed 7-byte packet per rule, waiting for
 * OK after each. The two upload classes differ mainly in how the count is packed and how the
 * trigger byte is built.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.IO;
using System.IO.Ports;
using Site_Installer.Properties;
using Lorletor.Utils;
using Resources = Site_Installer.Properties.LEDRepeater;

namespace Site_Installer.Repeater
{
    /// <summary>
    /// Base for each repeater model. Subclasses are nested here and found again by sTryCreate, so
    /// each concrete one needs a unique TypeID and a public parameterless constructor.
    /// </summary>
    public abstract class RepeaterType
    {
        /// <summary>
        /// ID that sTryCreate matches against. The models here use 1 (LED), 2 (Mimic RR) and 3
        /// (panel); a duplicate would make sTryCreate return whichever type it meets first.
        /// </summary>
        public abstract int TypeID { get; }

        public abstract int MaxOutputs { get; }

        public abstract int MaxRulesPerRelay { get; }

        public abstract Upload CreateUpload(int relayId);

        /// <summary>
        /// This method returns the list of input types that can be triggered
        /// by this type of repeater.
        /// </summary>
        public abstract RuleSource.INPUTTYPE[] GetSupportedInputs();

        /// <summary>
        /// True here only for MimicRR, whose upload reads each rule's Logic column; the LED upload
        /// never reads that column.
        /// </summary>
        public abstract bool LogicSupported { get; }

        public abstract bool ManualSupported { get; }

        /// <summary>
        /// Builds the model for a stored ID by creating an instance of each concrete implementor in
        /// turn and returning the first whose TypeID matches; every call creates new instances.
        /// </summary>
        public static RepeaterType sTryCreate(int type)
        {
            // find all repeater types
            List<Type> types = Lorletor.Utils.Reflection.ImplementorsOf(new Type[] { typeof(RepeaterType) });
            // cycle through the types
            foreach (Type t in types)
            {
                // Abstract types such as RepeaterType itself cannot be constructed, so they are
                // passed over.
                if (!(t.IsAbstract || t.IsInterface))
                {
                    // Needs a public parameterless constructor; without one GetConstructor yields
                    // null and the Invoke call throws.
                    RepeaterType st = t.GetConstructor(Type.EmptyTypes).Invoke(null) as RepeaterType;
                    // if it matches the desired id then return it
                    if (st != null && st.TypeID == type)
                        return st;
                }
            }
            // An ID no model claims, e.g. 4, gives null, so callers must check the result.
            return null;
        }

        #region Panel Repeater (ID = 3)


        /// <summary>
        /// Model with no outputs, no rules and no triggering inputs; it cannot be programmed.
        /// </summary>
        public class PanelRepeater : RepeaterType
        {
            public override Upload CreateUpload(int relayID)
            {
                // No upload exists for this model, so callers get null rather than a job.
                return null;
            }

            public override int MaxOutputs
            {
                get { return 0; }
            }

            public override int MaxRulesPerRelay
            {
                get { return 0; }
            }

            public override int TypeID
            {
                get { return 3; }
            }

            public override string ToString()
            {
                return Resources.PanelRepeater;
            }

            public override RuleSource.INPUTTYPE[] GetSupportedInputs()
            {
                List<RuleSource.INPUTTYPE> lst = new List<RuleSource.INPUTTYPE>();

                return lst.ToArray();

            }

            public override bool LogicSupported
            {
                get { return false; }
            }

            public override bool ManualSupported
            {
                get { return false; }
            }
        }
        #endregion

        #region LED Repeater (ID = 1)


        /// <summary>
        /// Model with up to 250 outputs and 5 rules per relay, triggered by fire and fault inputs,
        /// with manual rules allowed and no logic.
        /// </summary>
        public class LEDRepeater : RepeaterType
        {
            public override Upload CreateUpload(int relayID)
            {
                return new LEDUpload(this, relayID);
            }

            public override int MaxOutputs
            {
                get { return 250; }
            }

            public override int MaxRulesPerRelay
            {
                get { return 5; }
            }

            public override int TypeID
            {
                get { return 1; }
            }

            public override string ToString()
            {
                return Resources.LEDRepeaterName;
            }

            /// <summary>
            /// This method returns the list of input types that can be triggered
            /// by this type of repeater.
            /// </summary>
            public override RuleSource.INPUTTYPE[] GetSupportedInputs()
            {
                List<RuleSource.INPUTTYPE> lst = new List<RuleSource.INPUTTYPE>();
                lst.Add(RuleSource.INPUTTYPE.FIRE);
                lst.Add(RuleSource.INPUTTYPE.FAULT);

                return lst.ToArray();
            }

            public override bool LogicSupported
            {
                get { return false; }
            }

            public override bool ManualSupported
            {
                get { return true; }
            }


            public class LEDUpload : Upload
            {
                public override string JobName
                {
                    // Fills the UploadTo resource pattern with the LED repeater's display name.
                    get { return string.Format(Resources.UploadTo, Resources.LEDRepeaterName); }
                }

                public LEDUpload(RepeaterType parent, int rid)
                    : base(parent, rid)
                { }

                /// <summary>
                /// Runs the whole upload synchronously on the calling thread, reporting each phase
                /// through NewStage and the rule loop through the progress bar.
                /// </summary>
                public override void Begin()
                {
                    // The port name comes from application settings. The using block closes the
                    // port even when a step throws part way through.
                    using (SerialPort port = new SerialPort(Settings.Default.SerialPort, 38400))
                    {
                        // Timeouts are in milliseconds: reads give up after 10 seconds, writes
                        // after 3 seconds.
                        port.ReadTimeout = 10000;
                        port.WriteTimeout = 3000;

                        Open(port);
                        NewStage(Resources.WaitingForOK);
                        WaitForOK(port);

                        // Drops any bytes still buffered after the first OK so the version reply
                        // that follows is not mixed with earlier traffic.
                        port.DiscardInBuffer();

                        // Command byte 0x4D, sent once to request the repeater's version and again
                        // before sending ours.
                        Send(port, 0x4d);

                        NewStage(Resources.HandshakeVerNos);
                        ReceiveVersionNumber(port);

                        Send(port, 0x4d);
                        Send(port, softwareVersion, 0, softwareVersion.Length);
                        WaitForOK(port);

                        //SendPackSignal Upload, comprising 1byte 06h as command packet,2byte the number of rules
                        NewStage(Resources.SendPktSize);
                        // Layout is command 0x06, two count bytes, then a fourth byte passed to
                        // the checksum helper.
                        byte[] PackSignal = new byte[4];//4 bytes
                        PackSignal[0] = 0x06;
                        // BitConverter writes the count in machine byte order, low byte first on
                        // little-endian hardware, e.g. 300 rules gives 0x2C, 0x01.
                        // Convert.ToUInt16 throws OverflowException above 65535 rules.
                        BitConverter.GetBytes(Convert.ToUInt16(rules.Rows.Count)).CopyTo(PackSignal, 1);
                        Checksums.WriteModulusCheckSumByte(PackSignal);//Set CheckSum byte
                        Send(port, PackSignal, 0, PackSignal.Length);
                        WaitForOK(port);

                        NewStage(Resources.SendRules);
                        AddProgressBar(rules.Rows.Count);
                        int i = 0;
                        foreach (DataRow row in rules.Rows)
                        {
                            // Bytes 0 to 5 are filled from the row and the array, with its
                            // still-zero last byte, is handed to the checksum helper.
                            // Convert.ToByte throws OverflowException for any column value outside
                            // 0 to 255.
                            byte[] data = new byte[7];

                            data[0] = Convert.ToByte(row["Channel"]);
                            data[1] = Convert.ToByte(row["TriggerOn"]);
                            data[2] = Convert.ToByte(row["Address"]);
                            data[3] = Convert.ToByte(row["Loop"]);
                            data[4] = Convert.ToByte(row["Zone"]);
                            data[5] = Convert.ToByte(row["NetworkAddress"]);

                            Checksums.WriteModulusCheckSumByte(data);//Set CheckSum byte
                            Send(port, data, 0, data.Length);

                            // Each rule must be acknowledged before the next is sent, so a missing
                            // OK stops the upload at that rule.
                            WaitForOK(port);
                            // Progress is counted from 1, so after the last rule it equals the
                            // bar's maximum set above.
                            ProgressMade(++i);
                        }
                    }
                }

            }

        }

        #endregion

        #region Mimic RR (ID = 2)


        /// <summary>
        /// Model with 8 outputs and 16 rules per relay, triggered by nine input types, with AND/OR
        /// logic and no manual rules.
        /// </summary>
        public class MimicRR : RepeaterType
        {
            public override Upload CreateUpload(int relayID)
            {
                return new MimicRRUpload(this, relayID);
            }

            public override int MaxOutputs
            {
                get { return 8; }
            }

            public override int MaxRulesPerRelay
            {
                get { return 16; }
            }

            public override int TypeID
            {
                get { return 2; }
            }

            public override string ToString()
            {
                return Resources.MimicRR;
            }

            /// <summary>
            /// Combination mode read from each rule's Logic column; And is sent as the top bit of
            /// the trigger byte.
            /// </summary>
            public enum LOGIC
            {
                Or = 0,
                And = 1
            }

            /// <summary>
            /// This method returns the list of input types that can be triggered
            /// by this type of repeater.
            /// </summary>
            public override RuleSource.INPUTTYPE[] GetSupportedInputs()
            {
                List<RuleSource.INPUTTYPE> lst = new List<RuleSource.INPUTTYPE>();
                lst.Add(RuleSource.INPUTTYPE.FIRE);
                lst.Add(RuleSource.INPUTTYPE.FAULT);
                lst.Add(RuleSource.INPUTTYPE.DISABLEMENT);
                lst.Add(RuleSource.INPUTTYPE.TESTPANEL);
                lst.Add(RuleSource.INPUTTYPE.TESTZONE);
                lst.Add(RuleSource.INPUTTYPE.PREALARM);
                lst.Add(RuleSource.INPUTTYPE.FRE);
                lst.Add(RuleSource.INPUTTYPE.FPE);
                lst.Add(RuleSource.INPUTTYPE.RESET);

                return lst.ToArray();
            }

            public override bool LogicSupported
            {
                get { return true; }
            }

            public override bool ManualSupported
            {
                get { return false; }
            }


            public class MimicRRUpload : Upload
            {
                public override string JobName
                {
                    get { return string.Format(Resources.UploadTo, Resources.MimicRR); }
                }

                public MimicRRUpload(RepeaterType parent, int rid)
                    : base(parent, rid)
                { }

                /// <summary>
                /// Follows the same handshake and packet order as the LED upload, apart from the
                /// count packing and the trigger byte.
                /// </summary>
                public override void Begin()
                {
                    Stream s = null;
                    try
                    {

                        using (SerialPort port = new SerialPort(Settings.Default.SerialPort, 38400))
                        {
                            port.ReadTimeout = 10000;
                            port.WriteTimeout = 3000;

                            Open(port);
                            NewStage(Resources.WaitingForOK);
                            WaitForOK(port);

                            port.DiscardInBuffer();

                            Send(port, 0x4d);

                            NewStage(Resources.HandshakeVerNos);
                            ReceiveVersionNumber(port);

                            Send(port, 0x4d);
                            Send(port, softwareVersion, 0, softwareVersion.Length);
                            WaitForOK(port);

                            //SendPackSignal Upload, comprising 1byte 06h as command packet,2byte the number of rules
                            NewStage(Resources.SendPktSize);
                            byte[] PackSignal = new byte[4];//4 bytes
                            PackSignal[0] = 0x06;
                            // The count goes high byte first, masked to its low 16 bits, e.g. 300
                            // rules gives 0x01, 0x2C; a larger count is not rejected here.
                            PackSignal[1] = Convert.ToByte((rules.Rows.Count & 0xFF00) >> 8);
                            PackSignal[2] = Convert.ToByte((rules.Rows.Count & 0xFF) >> 0);
                            Checksums.WriteModulusCheckSumByte(PackSignal);//Set CheckSum byte
                            Send(port, PackSignal, 0, PackSignal.Length);
                            WaitForOK(port);

                            NewStage(Resources.SendRules);
                            AddProgressBar(rules.Rows.Count);
                            int i = 0;
                            byte triggerOn, log;
                            foreach (DataRow row in rules.Rows)
                            {
                                // Any Logic value other than 0 is treated as And, e.g. 2 becomes
                                // And.
                                log = Convert.ToByte((Convert.ToInt32(row["Logic"]) == (int)LOGIC.Or) ? LOGIC.Or : LOGIC.And);
                                triggerOn = Convert.ToByte(row["TriggerOn"]);
                                // Or leaves the trigger value unchanged. And sets bit 0x80, e.g.
                                // TriggerOn 3 with And is sent as 0x83 (131), so trigger values
                                // must fit in the lower seven bits.
                                if (log == (int)LOGIC.Or)
                                {
                                    triggerOn = (byte)(triggerOn);
                                }
                                else
                                {
                                    triggerOn = (byte)(triggerOn | 0x80);
                                }
                                // Same 7-byte rule layout as the LED upload, with the combined
                                // trigger byte at index 1.
                                byte[] data = new byte[7];

                                data[0] = Convert.ToByte(row["Channel"]);
                                data[1] = triggerOn;
                                data[2] = Convert.ToByte(row["Address"]);
                                data[3] = Convert.ToByte(row["Loop"]);
                                data[4] = Convert.ToByte(row["Zone"]);
                                data[5] = Convert.ToByte(row["NetworkAddress"]);

                                Checksums.WriteModulusCheckSumByte(data);//Set CheckSum byte
                                Send(port, data, 0, data.Length);

                                WaitForOK(port);
                                ProgressMade(++i);
                            }
                        }
                    }
                    finally
                    {
                        if (s != null)
                        {
                            s.Flush();
                            s.Close();
                            s.Dispose();
                            xSetLog(null);
                        }
                    }
                }
            }
        }

        #endregion






    }
}
