/*
 * Declares a nested constant locale ID and an interface for loop addresses that expose a read-only
 * zone ID.
 */
using System.Windows.Forms;
using Lorletor.Utils;
using Site_Installer.Properties;
using Site_Installer.LoopCalc;

namespace Site_Installer
{
    public static class ML
    {
        public static class LID
        {
            public  const uint ENG_LOCALE_ID = 2057;
        }
    }

    interface LoopAddressHasZone
    {
        int ZoneID { get; }
    }
}
