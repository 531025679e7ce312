/*
 * Offers two Windows helpers: one reads a drive's volume serial number through a WMI query, and
 * the other launches an existing file as a process.
 */
using System.Management;
using System.Diagnostics;
using System.IO;

namespace Site_Installer
{
    class Utility
    {
        public static string GetVolumeSerialNo(char drive_letter)
        {
            // Only a letter can reach the WMI query string, and any other character returns null.
            if (!char.IsLetter(drive_letter))
                return null;

            ManagementObjectSearcher logical_disk = new ManagementObjectSearcher(string.Format("SELECT * FROM Win32_LogicalDisk WHERE Name='{0}:'", drive_letter));

            // Returns the serial of the first matching logical disk. Null means no disk with that
            // letter was found.
            foreach (ManagementObject mag_obj in logical_disk.Get())
            {
                return mag_obj["VolumeSerialNumber"].ToString();
            }

            return null;
        }

        /// <summary>
        /// Returns true once Process.Start has been called on an existing file, and false when the
        /// file does not exist. It does not wait for the process to finish.
        /// </summary>
        public static bool Exec(string filename, string parameters)
        {
            bool ret = false;

            if (System.IO.File.Exists(filename))
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = filename;

                // An empty parameters string leaves Arguments unset.
                if (parameters.Length > 0)
                    psi.Arguments = parameters;

                Process.Start(psi);
                ret = true;
            }

            return ret;
        }
    }
}
