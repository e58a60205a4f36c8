/*
 * Route constants for HyPAS application management. They cover refreshing and listing applications
 * per device or without a device id, package upload, install and upgrade, application state
 * changes, and model queries. GetMainUrl and HypasRouteHelper build URLs from them.
 */
using System;
using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    public class HyPASManagementRoutes
    {
        #region Main

        public const string RootURI = "hypas-applications-service";
        #endregion Main

        #region HyPASManagement

        /// <summary>
        /// The per-device variants carry "{deviceId}"; the FromDevices variants have no
        /// placeholder.
        /// </summary>
        public const string RefreshHyPASApplications = "applications/refresh/{deviceId}";
        public const string RefreshHyPASApplicationsFromDevices = "applications/refresh";
        public const string GetHyPAS = "applications/{deviceId}";
        public const string GetHyPASFromDevices = "applications";

        /// <summary>
        /// Package routes sit under "package" and state changes under "applications".
        /// </summary>
        public const string UploadPackage = "package/upload";
        public const string InstallHyPAS = "package/install";
        public const string UpgradeHyPAS = "package/upgrade";
        public const string UninstallHyPAS = "applications/uninstall";
        public const string ActivateHyPAS = "applications/activate";
        public const string DeactivateHyPAS = "applications/deactivate";
        
        public const string GetOperations = "operations";
        
        public const string GetModel = "model";
        
        public const string GetDeviceModelCapabilities = "hypas-capabilities";
        
        public const string GetHyPASActivationInfo = "activation-info";
        #endregion HyPASManagement


        #region Helpers
        public static string GetMainUrl(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, RootURI);
        }
        
        public static string HypasRouteHelper(string baseAddress, String resourceRoute, String resourceId = null)
        {
            // With "5", GetHyPAS becomes "<address>/applications/5"; a null id keeps the braces.
            return resourceId == null ? UrlBuilder.Combine(baseAddress, resourceRoute) :  UrlBuilder.CombineWithValue(baseAddress, resourceRoute, resourceId);
        }
        #endregion Helpers
    }
}
