/*
 * Holds route segment constants for device agent management. The status and cancel routes carry a
 * {taskId} placeholder that must be filled before use.
 */
namespace NetGW.Utility.Communication.Routes
{
    public static class LocalAgentManagementRoutes
    {
        public const string MainRoute = "device-agent-management";

        public const string HostList = "host-list";

        public const string Discover = "discover";

        public const string DiscoverStatus = "discovery-status/{taskId}";

        public const string Install = "install";

        public const string InstallStatus = "installation-status/{taskId}";

        public const string Uninstall = "uninstall";

        public const string UninstallStatus = "uninstallation-status/{taskId}";

        /// <summary>
        /// Filled through RoutHelpers.FormatRoute with taskId 12, this becomes "cancel/12".
        /// </summary>
        public const string CancelTask = "cancel/{taskId}";

        public const string ConnectionSettings = "connection-settings";

        public const string ActiveTask = "get-active-task";
    }
}
