/*
 * Route constants for the device-settings service. They cover settings, advanced settings,
 * templates, restart checks and the message board. GetMainUrl and DeviceSettingRouteHelper build
 * URLs from them, and since several routes end in a slash that Combine keeps, the built URL ends
 * in one too.
 */
using System;
using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    public static class DeviceSettingsRoutes
    {
        /// <summary>
        /// The root segment is "device-settings" with no "-service" suffix.
        /// </summary>
        public const string Type = "device-settings";
        public const string RefreshDeviceSettings = "settings/{deviceId}/refresh";
        public const string SupportDeviceSettings = "settings/support";

        public const string RefreshAdvancedSettings = "advanced-settings/{deviceId}/refresh";
        
        /// <summary>
        /// The trailing slash stays in the result: "&lt;base&gt;/constraints/".
        /// </summary>
        public const string GetConstraints = "constraints/";
        
        /// <summary>
        /// GetSettings and SetDeviceSettings hold the same string, so they build identical URLs.
        /// </summary>
        public const string GetSettings = "settings/";
        public const string GetAdvancedSettings = "advanced-settings";
        public const string CheckSecretKey = "advanced-settings/secret-key";
            
        public const string SetDeviceSettings = "settings/";
        /// <summary>
        /// The view variant takes a view id, while the plain route has no placeholder.
        /// </summary>
        public const string SetDeviceSettingsView = "settings/{viewId}";

        public const string SaveTemplateFile = "settings/template/save";
        
        public const string LoadTemplateFile = "settings/template/load";
        
        public const string GetOperations = "settings/operations";
        
        public const string GetModel = "settings/model";
        
        /// <summary>
        /// Task details take a task id; the refresh routes and GetMessageBoard take a device id.
        /// </summary>
        public const string GetTaskDetails = "task/{taskId}/details";
        
        public const string GetRestartType = "settings/restart/type";
        public const string ValidateSettings = "settings/validate";
        public const string IsRestartOperationRequired = "settings/is-restart-required";
        
        public const string RefreshMessageBoard = "message-board/{deviceId}/refresh";
        public const string GetMessageBoard = "message-board/{deviceId}";
        public const string History = "message-board/history";
        /// <summary>
        /// As with SetDeviceSettings, the device variant ends in a slash and the view variant takes
        /// "{viewId}".
        /// </summary>
        public const string ModifyMessageBoardDevice = "message-board/";
        public const string ModifyMessageBoardView = "message-board/{viewId}";
        public const string GetMessageBoardOperations = "message-board/operations";
        public const string GetMessageBoardModel = "message-board/model";
        

        #region Helpers
        public static string GetMainUrl(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, Type);
        }
        
        public static string DeviceSettingRouteHelper(string mainRuleManagerAddress, String resourceRoute, String resourceId = null)
        {
            // With "3", RefreshMessageBoard becomes "<address>/message-board/3/refresh".
            return resourceId == null ? UrlBuilder.Combine(mainRuleManagerAddress, resourceRoute) :  UrlBuilder.CombineWithValue(mainRuleManagerAddress, resourceRoute, resourceId);
        }
        #endregion Helpers
    }
}
