namespace OBROVIK.Service.SystemConfiguration.Services.Abstract
{
    /// <summary>
    /// Restarts the program's hosts, as a change of system settings (ports, for one) needs.
    /// </summary>
    public interface IRestartService
    {
        /// <summary>
        /// Asks for the running host to be started again and stops it.
        /// </summary>
        void RestartHosts();
    }
}
