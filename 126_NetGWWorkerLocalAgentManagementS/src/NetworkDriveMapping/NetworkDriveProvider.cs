/*
 * Maps a remote share to a free local drive letter and returns that mapping as a NetworkDrive.
 * Under a process-wide lock it collects the letters in use, takes the highest free one from Z down
 * to D, and connects it through the native call. A failure raises Win32Exception with the native
 * error code.
 */
using NetGW.Worker.LocalAgentManagement.Service.NetworkDriveMapping.Abstract;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace NetGW.Worker.LocalAgentManagement.Service.NetworkDriveMapping
{
    /// <summary>
    /// <see cref="INetworkDriveProvider"/> on Windows networking: the highest drive letter not in
    /// use is mapped with WNetAddConnection2.
    /// </summary>
    public class NetworkDriveProvider : INetworkDriveProvider
    {
        private const int RESOURCETYPE_DISK = 1;
        private const int ERROR_NO_MORE_DEVICES = 1200;
        /// <summary>
        /// The lock is held across choosing a letter and connecting it, so two threads in this
        /// process cannot pick the same letter.
        /// </summary>
        private static readonly object SyncRoot = new object();

        public NetworkDrive ClaimDrive(string remotePath, string username, string password)
        {
            lock (SyncRoot)
            {
                // A drive name starts with its letter, so C:\ gives C. Upper-casing makes the
                // comparison ignore case.
                var used = DriveInfo.GetDrives().Select(d => char.ToUpperInvariant(d.Name[0])).ToHashSet();
                // The range holds the 23 letters D to Z, and reversing it tries Z first. When
                // every letter is in use, FirstOrDefault returns the null character.
                var letter = Enumerable.Range('D', 'Z' - 'D' + 1).Select(c => (char)c).Reverse().FirstOrDefault(c => !used.Contains(c));
                if (letter == default(char))
                {
                    // This is the error raised when every letter from D to Z is already taken.
                    throw new Win32Exception(ERROR_NO_MORE_DEVICES);
                }

                var localName = letter + ":";
                var resource = new NetResource
                {
                    Type = RESOURCETYPE_DISK,
                    LocalName = localName,
                    RemoteName = remotePath
                };
                // A return of 0 means success; any other value is the native error code. Flags 0
                // asks for no optional connection behaviour.
                int result = WNetAddConnection2(resource, password, username, 0);
                if (result != 0)
                {
                    throw new Win32Exception(result);
                }

                return new NetworkDrive(localName, remotePath);
            }
        }

        /// <summary>
        /// Sequential layout with Unicode strings matches the native structure field for field.
        /// Because it is a class, it is passed by reference, as the native pointer parameter
        /// expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class NetResource
        {
            /// <summary>
            /// Only Type, LocalName and RemoteName are set; the other fields stay zero or null.
            /// </summary>
            public int Scope;
            public int Type;
            public int DisplayType;
            public int Usage;
            public string LocalName;
            public string RemoteName;
            public string Comment;
            public string Provider;
        }

        /// <summary>
        /// The native call takes the password before the user name, which is the reverse of
        /// ClaimDrive's parameter order.
        /// </summary>
        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetAddConnection2(NetResource netResource, string password, string username, int flags);
    }
}
