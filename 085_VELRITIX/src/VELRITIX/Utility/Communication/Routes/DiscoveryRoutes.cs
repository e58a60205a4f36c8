/*
 * Declares two route holders for discovery. Discovery covers the discovery-service root with its
 * scheduling, status and per-method routes, and DiscoveryServiceRoutes covers the
 * device-discovery-service root. Each helper joins one fixed route to the address it receives;
 * only Discovery.Cancel substitutes a value. Both classes use the same "addresses", "range" and
 * "broadcast" segments, so the address passed in decides which service the URL targets.
 */
using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    /// <summary>
    /// Route constants and single-purpose URL helpers for the discovery-service root.
    /// </summary>
    public class Discovery
    {
        #region Main
        public const string MainRout = "discovery-service";
        /// <summary>
        /// No helper uses this value; only MainRout becomes part of a URL.
        /// </summary>
        public const string Type = "DiscoveryManager";
        #endregion Main

        #region Discovery
        public const string Discover = "discover";
        public const string AddDiscoveryTask = "add-settings";
        /// <summary>
        /// No helper in this class fills "{jobName}". The only placeholder any helper here fills is
        /// the task id in the cancel route.
        /// </summary>
        public const string RunDiscoveryTask = "run/{jobName}";
        public const string DiscoverTemp = "discover-temp";
        public const string ViewScheduled = "view-scheduled";
        public const string ViewScheduledTask = "view/{jobName}";
        public const string EditScheduledTask = "edit/{jobName}";
        public const string DeleteScheduled = "delete";
        public const string DiscoveredDevices = "discovered-devices/{taskId}";
        public const string DiscoveryStatus = "status/{taskId}";
        /// <summary>
        /// Cancel below is the only helper built on a placeholder route.
        /// </summary>
        public const string cancel = "cancel/{taskId}";
        public const string ActiveTaskId = "active-discovery-task-id";
        public const string IsAnyTaskScheduled = "is_any_task_scheduled";

        #endregion Discovery

        #region DiscoveryService
        public const string Addresses = "addresses";
        public const string Range = "range";
        public const string broadcast = "broadcast";

        /// <summary>
        /// ByAddress uses this segment; ByAddressList uses "addresses".
        /// </summary>
        public const string byAddress = "byaddress";
        public const string DefaultSettings = "settings";
        #endregion DiscoveryService

        #region Helpers

        public static string GetMainUrl(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, MainRout);
        }

        public static string ByAddress(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, byAddress);
        }

        public static string ByAddressList(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, Addresses);
        }

        public static string ByAddressRange(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, Range);
        }

        public static string OnLocalNetwork(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, broadcast);
        }

        /// <summary>
        /// "abc" gives "&lt;base&gt;/cancel/abc". CombineWithValue calls ToString on taskId, so a
        /// null taskId throws NullReferenceException.
        /// </summary>
        public static string Cancel(string baseAddress, string taskId)
        {
            return UrlBuilder.CombineWithValue(baseAddress, cancel, taskId);
        }

        public static string DefaultSetting(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, DefaultSettings);
        }

        /// <summary>
        /// The discover, add, view and delete helpers each join one constant with no substitution.
        /// </summary>
        public static string DiscoveryTask(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, Discover);
        }

        public static string AddScheduledDiscoveryTasks(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, AddDiscoveryTask);
        }

        public static string GetDiscoveryTasks(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, ViewScheduled);
        }

        public static string DeleteDiscoveryTasks(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, DeleteScheduled);
        }

        #endregion Helpers
    }

    /// <summary>
    /// Uses the same address, range and broadcast segments under the device-discovery-service root,
    /// and its cancel route has no id.
    /// </summary>
    public class DiscoveryServiceRoutes
    {
        #region Main
        public const string MainRout = "device-discovery-service";
        public const string Type = "DiscoveryService";
        #endregion Main

        #region DiscoveryService
        public const string byAddressList = "addresses";
        public const string byAddressRange = "range";
        public const string onLocalNetwork = "broadcast";
        /// <summary>
        /// This route has no placeholder, so Cancel below takes no task id, unlike
        /// Discovery.Cancel.
        /// </summary>
        public const string cancel = "cancel";

        #endregion DiscoveryService

        #region Helpers

        public static string GetMainUrl(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, MainRout);
        }

        public static string ByAddressList(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, byAddressList);
        }

        public static string ByAddressRange(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, byAddressRange);
        }

        public static string OnLocalNetwork(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, onLocalNetwork);
        }

        /// <summary>
        /// Returns "&lt;base&gt;/cancel" with a single separating slash.
        /// </summary>
        public static string Cancel(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, cancel);
        }
        #endregion Helpers
    }
}
