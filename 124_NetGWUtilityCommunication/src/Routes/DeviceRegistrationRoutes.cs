/*
 * Holds route segment constants for device registration; no URL builder is defined here.
 */
namespace NetGW.Utility.Communication.Routes
{
    public class DeviceRegistrationRoutes
    {
        public const string MainRout = "device-registration";

        public const string RegisterDevices = "register-devices";

        public const string Results = "results";

        /// <summary>
        /// The braced part is a placeholder: RoutHelpers.FormatRoute with taskId 7 turns it into
        /// "status/7".
        /// </summary>
        public const string RegistrationStatus = "status/{taskId}";

        public const string SingleDeviceRegistrationPresets = "registration-presets/{deviceId}";

        public const string RegistrationPresets = "registration-presets";
    }
}
