/*
 * Routes of the gateway-device-registration service, with GetMainUrl and a route helper; none of
 * the routes has a placeholder, so the helper's id argument does not change any URL built from
 * them.
 */
using System;
using Scep;

namespace VELRITIX.Utility.Communication.Routes;

    public class GatewayDeviceRegistrationRoutes
    {
        #region Main
        public const string MainServiceRoute = "gateway-device-registration-service";
        #endregion Main
    
        #region GatewayDeviceRegistration
        public const string Register = "register-device";
        public const string RegisterDeviceView = "register-device-view";
        public const string GetOperations = "operations";
        public const string GetModel = "model";
        #endregion GatewayDeviceRegistration
        
        #region Helpers
        public static string GetMainUrl(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, MainServiceRoute);
        }
        
        /// <summary>
        /// The address parameter is used as given and joined with a single slash, for example
        /// "&lt;address&gt;/register-device-view".
        /// </summary>
        public static string GatewayDeviceRegistrationRouteHelper(string mainRuleManagerAddress, String resourceRoute, String resourceId = null)
        {
            return resourceId == null ? UrlBuilder.Combine(mainRuleManagerAddress, resourceRoute) :  UrlBuilder.CombineWithValue(mainRuleManagerAddress, resourceRoute, resourceId);
        }
        #endregion Helpers
    }
