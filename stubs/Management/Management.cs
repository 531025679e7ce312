// Stand-in for System.Management (WMI throws under Mono). Only the members the program calls: a
// Win32_LogicalDisk query answers one disk, this machine's root file system, whose VolumeSerialNumber
// is 8 hex digits taken from the root file system's id (statvfs f_fsid, as `stat -f /` shows it).
using System.Collections;
using System.Collections.Generic;
using Mono.Unix.Native;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, object> mProperties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return mProperties[propertyName]; }
            internal set { mProperties[propertyName] = value; }
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> mObjects = new List<ManagementObject>();

        internal void Add(ManagementObject obj)
        {
            mObjects.Add(obj);
        }

        public IEnumerator GetEnumerator()
        {
            return mObjects.GetEnumerator();
        }
    }

    public class ManagementObjectSearcher
    {
        private readonly string mQuery;

        public ManagementObjectSearcher(string queryString)
        {
            mQuery = queryString;
        }

        public ManagementObjectCollection Get()
        {
            ManagementObjectCollection result = new ManagementObjectCollection();
            Statvfs root;
            if (mQuery.IndexOf("Win32_LogicalDisk", StringComparison.OrdinalIgnoreCase) >= 0 && Syscall.statvfs("/", out root) == 0)
            {
                ManagementObject disk = new ManagementObject();
                disk["VolumeSerialNumber"] = ((uint)root.f_fsid).ToString("X8");
                result.Add(disk);
            }
            return result;
        }
    }
}
