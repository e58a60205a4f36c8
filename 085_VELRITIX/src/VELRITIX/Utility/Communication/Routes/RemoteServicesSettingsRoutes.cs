using Scep;
using System;
using System.Linq;

namespace VELRITIX.Utility.Communication.Routes
{
    /// <summary>
    /// Paths for RemoteServices Settings
    /// </summary>
    public static class RemoteServicesSettingsRoutes
    {
        /// <summary>
        /// Remote Services Settings Type
        /// </summary>
        public const string Type = "remote-services-settings";
        /// <summary>
        /// Gets or Creates remote services settings by unique device id as part of the uri
        /// </summary>
        public const string Settings = "devices/{deviceId}/settings";
        /// <summary>
        /// Sets remote services settings by unique device id as part of the uri
        /// </summary>
        public const string SetSettings = "devices/{deviceId}/set-settings";
        /// <summary>
        /// Refresh remote services settings by unique device id as part of the uri
        /// </summary>
        public const string Refresh = "devices/{deviceId}/refresh-settings";
        /// <summary>
        /// Get constraints for remote services settings by unique device id as part of the uri
        /// </summary>
        public const string GetConstraints = "devices/{deviceId}/get-constraints";
        /// <summary>
        /// Import remote services settings from an excel file
        /// </summary>
        public const string ImportFromFile = "import-file";
        /// <summary>
        /// Exports the operations to file.
        /// </summary>
        public const string ExportToFile = "export-file";

        /// <summary>
        /// Gets the operations for the remote services settings
        /// </summary>
        public const string GetOperations = "operations";

        /// <summary>
        /// Gets the model for the remote services settings
        /// </summary>
        public const string GetModel = "model";
        /// <summary>
        /// Remote services Settings - main resource(controller) with static folders.
        /// </summary>
        /// <param name="baseAddress">Base address of the remote services settings service.</param>
        /// <param name="resourceRoute">Static folder where the resource lives.</param>
        /// <param name="resourceId">Resource Id</param>
        public static string RemoteServicesSettingsRoutesHelper(string baseAddress, string resourceRoute, string resourceId = null)
        {
            // Only null skips the id; an empty string still reaches CombineWithValue. The device
            // routes above carry a {deviceId} placeholder in the text itself, so how that
            // placeholder is filled depends on UrlBuilder, not on this method.
            if (resourceId == null)
            {
                // The base address is used as given; no Type segment is added here, so callers
                // that need it must put it into baseAddress first.
                return UrlBuilder.Combine(baseAddress, resourceRoute);
            }

            // The id goes to CombineWithValue as its own argument rather than being joined into
            // resourceRoute by this class.
            return UrlBuilder.CombineWithValue(baseAddress, resourceRoute, resourceId);
        }
    }
}
