/*
 * Errors when a loop holds more sounder devices than SounderLimit allows. SounderLimit is a static
 * value shared by all instances, defaults to 60 and can be changed at run time.
 */
using System;

namespace Lorletor.Panel.ConfigTransfer.UK
{
    public class SoundersPerLoopLimit : CheckLoop
    {
        private static int mSounderLimit = 60;
        public static int SounderLimit
        {
            get { return mSounderLimit; }
            set 
            {
                // The write uses Interlocked.Exchange, so it replaces the shared value atomically.
                System.Threading.Interlocked.Exchange(ref mSounderLimit, value);
            }
        }

        public static bool SounderLimitModified
        {
            // This only compares with the default, so setting the limit back to 60 reports it as
            // unmodified.
            get { return mSounderLimit != 60; } 
        }

        public SoundersPerLoopLimit(PanelConfig.Loop l)
            : base(l) { }

        public override void PerformCheck(bool deMode)
        {
            int sounders = 0;
            foreach (PanelConfig.Device d in loop.Devices.Values)
                if (d.Type == (byte)PanelConfig.DeviceType.Sounder)
                    sounders++;
            if (sounders > SounderLimit)
                throw new CheckFailureError();
        }
        public override string Message
        {
            // The current limit is formatted into the message text.
            get { return String.Format(Properties.CheckMessages.TooManySoundersNumber, SounderLimit); }
        }
    }
}
