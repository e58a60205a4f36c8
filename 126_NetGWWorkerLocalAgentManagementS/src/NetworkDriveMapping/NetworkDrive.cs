using System.ComponentModel;
using System.Runtime.InteropServices;

namespace NetGW.Worker.LocalAgentManagement.Service.NetworkDriveMapping
{
    /// <summary>
    /// A remote share mapped to a local drive letter (Windows networking, mpr.dll).
    /// </summary>
    public class NetworkDrive
    {
        public NetworkDrive(string localDriveName, string remotePath)
        {
            LocalDriveName = localDriveName;
            RemotePath = remotePath;
        }

        /// <summary>The drive, e.g. "Z:".</summary>
        public string LocalDriveName { get; }

        public string RemotePath { get; }

        /// <summary>
        /// Removes the mapping; with <paramref name="force"/> even while files are open on it.
        /// Throws <see cref="Win32Exception"/> on failure.
        /// </summary>
        public void UnmapDrive(bool force)
        {
            int result = WNetCancelConnection2(LocalDriveName, 0, force);
            if (result != 0)
            {
                throw new Win32Exception(result);
            }
        }

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetCancelConnection2(string name, int flags, bool force);
    }
}
