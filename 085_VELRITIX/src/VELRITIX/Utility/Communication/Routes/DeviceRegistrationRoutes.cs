/*
 * Routes and helpers for the device-registration service: GetMainUrl builds the service root, and
 * GetRoute joins a route to an address, substituting a view or task id when one is given.
 */
using System;
using Scep;

namespace VELRITIX.Utility.Communication.Routes;

    public class DeviceRegistrationRoutes
    {
        #region Main
        public const string Type = "device-registration-service";
        #endregion Main
        
        #region RegisterDevice

        public const string Register = "register-device";
        public const string Unregister = "unregister-device";
        /// <summary>
        /// The by-view routes take a view id; the plain register and unregister routes take none.
        /// </summary>
        public const string RegisterByViewId = "register-device/{viewId}";
        public const string UnregisterByViewId = "unregister-device/{viewId}";
        /// <summary>
        /// Operations here require a task id, and the model route takes none.
        /// </summary>
        public const string GetOperations= "operations/{taskId}";
        public const string GetModel= "model";
        #endregion RegisterDevice
        
        #region Helpers
        public static string GetMainUrl(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, Type);
        }

        public static string GetRoute(string baseAddress, String resourceRoute, String resourceId = null)
        {
            // A null id leaves "{viewId}" or "{taskId}" as literal text in the URL.
            return resourceId == null ? UrlBuilder.Combine(baseAddress, resourceRoute) :  UrlBuilder.CombineWithValue(baseAddress, resourceRoute, resourceId);
        }
        #endregion Helpers
    }
