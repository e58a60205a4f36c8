/*
 * Declares only the active-alert log route, whose "{deviceId}" is not filled by anything in this
 * class.
 */
namespace VELRITIX.Utility.Communication.Routes
{
    public class DeviceActiveAlertRoutes
    {
        #region Alert
        public const string ActiveAlerts = "devices/{deviceId}/active-alerts/log";
        #endregion Alert
    }
}
