/*
 * Sealed holder of the optional-functions service routes, with a helper that joins a route and
 * substitutes an id, and GetMainUrl for the service root.
 */
using System;
using Scep;

namespace VELRITIX.Utility.Communication.Routes;

    public sealed class OptionalFunctionsRoutes
    {
        public const string RootURI = "optional-functions-service";
        
        public const string Refresh = "optional-functions/refresh";
        /// <summary>
        /// Only this route has a placeholder; the multi-device, by-type, supported and activation
        /// routes take no id.
        /// </summary>
        public const string GetOptionalFunctions = "optional-functions/{deviceId}";
        public const string GetOptionalFunctionsFromMultipleDevices = "optional-functions";
        public const string GetOptionalFunctionsByType = "optional-functions-by-type";
        public const string GetSupportedOptionalFunctions = "optional-functions/supported";
        public const string Activate = "activate";
        public const string GetActivationInfo = "activation-info";
        /// <summary>
        /// The operations route sits under "settings/", while the model route does not.
        /// </summary>
        public const string GetOperations = "settings/operations";
        public const string GetModel = "model";

        public static string OptionalFunctionsRouteHelper(string baseAddress, String resourceRoute, String resourceId = null)
        {
            // "2" gives "<address>/optional-functions/2"; a null id keeps the braces.
            return resourceId == null ? UrlBuilder.Combine(baseAddress, resourceRoute) :  UrlBuilder.CombineWithValue(baseAddress, resourceRoute, resourceId);
        }

        public static string GetMainUrl(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, RootURI);
        }
    }
