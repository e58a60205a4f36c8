/*
 * Lists the automatic-configuration service's routes. They start with one segment per
 * configuration feature, followed by create, upload, load and result routes nested under those
 * segments. Only GetMainUrl is provided, so no method here fills the "{deviceId}" and "{taskId}"
 * placeholders.
 */
using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    public class AutomaticConfigurationRoutes
    {
        #region Main
        public const string MainServiceRoute = "automatic-configuration-service";
        #endregion Main

        #region Automatic Configuration
        /// <summary>
        /// Each nested route below repeats its feature segment as a separate literal rather than
        /// building on these constants. Renaming a segment here therefore does not change its
        /// create or upload route.
        /// </summary>
        public const string ConfigurationRoute = "configuration";
        public const string TemplateRoute = "template";
        public const string TaskDefinitionRoute = "task-definition";
        
        public const string DeviceSettingsRoute = "device-settings";
        public const string AddressBookRoute = "address-book";
        public const string DeviceRestartRoute = "device-restart";
        public const string ApplicationManagementRoute = "application-management";
        public const string OptionalFunctionsManagementRoute = "optional-functions-management";
        public const string FirmwareUpgradeRoute = "firmware-upgrade";
        public const string TcpSendData = "tcp-send-data";
        public const string CertificateManagementRoute = "certificate-management";

        /// <summary>
        /// Each create route is its feature segment plus "/create", for example
        /// "device-settings/create".
        /// </summary>
        public const string CreateNewDeviceSettingsRoute = "device-settings/create";
        /// <summary>
        /// Running CombineWithValue on "&lt;root&gt;/device-settings/load/{deviceId}" with "5"
        /// gives "&lt;root&gt;/device-settings/load/5".
        /// </summary>
        public const string LoadDeviceSettingsFromDeviceRoute = "device-settings/load/{deviceId}";
        public const string CreateNewAddressBookRoute = "address-book/create";
        public const string LoadAddressBookFromDeviceRoute = "address-book/load/{deviceId}";
        /// <summary>
        /// This route and EditConfigurationRoute take a task id, not a device id.
        /// </summary>
        public const string GetAddressBookResult = "address-book/result/{taskId}";
        public const string CreateNewDeviceRestartRoute = "device-restart/create";
        public const string CreateNewAppManagementRoute = "application-management/create";
        public const string UploadHypasPackage = "application-management/upload";

        public const string CreateNewOptionalFunctionsManagementRoute = "optional-functions-management/create";
        public const string CreateNewFirmwareUpgrade = "firmware-upgrade/create";
        public const string UploadFirmware = "firmware-upgrade/upload";
        public const string CreateNewTcpSendData = "tcp-send-data/create";
        public const string UploadData = "tcp-send-data/upload";

        public const string CreateNewTaskDefinition = "task-definition/create";
        
        /// <summary>
        /// Template load and save sit under "template", not under any one feature segment.
        /// </summary>
        public const string LoadFromFileRoute = "template/load";
        public const string SaveToFileRoute = "template/save";
        public const string ApplyConfigurationRoute = "configuration/submit";
        public const string EditConfigurationRoute = "configuration/edit/{taskId}";
        /// <summary>
        /// Here the id sits in the middle of the route: "configuration/5/retrieve".
        /// </summary>
        public const string RetrieveConfigurationRoute = "configuration/{deviceId}/retrieve";
        public const string CreateNewCertificateSettingsRoute = "certificate-management/create";
        #endregion Automatic Configuration
        
        #region Helpers
        /// <summary>
        /// Produces "&lt;base&gt;/automatic-configuration-service" with a single separating slash.
        /// </summary>
        public static string GetMainUrl(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, MainServiceRoute);
        }

        #endregion Helpers
    }
}
