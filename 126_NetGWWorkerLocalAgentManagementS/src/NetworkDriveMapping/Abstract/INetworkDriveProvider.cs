namespace NetGW.Worker.LocalAgentManagement.Service.NetworkDriveMapping.Abstract
{
    /// <summary>
    /// Maps remote shares to free local drive letters.
    /// </summary>
    public interface INetworkDriveProvider
    {
        /// <summary>
        /// Maps <paramref name="remotePath"/> with the given credentials to a free drive letter;
        /// throws <see cref="System.ComponentModel.Win32Exception"/> when the mapping fails.
        /// </summary>
        NetworkDrive ClaimDrive(string remotePath, string username, string password);
    }
}
