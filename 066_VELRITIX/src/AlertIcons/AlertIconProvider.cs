/*
 * Maps an alert level string to a PNG path under lib/alert-icons. WARNING and SYSDOWN give
 * critical_icon and INFO gives warning_icon, while any other level, null included, leaves the name
 * empty so the path ends in ".png".
 */
using System.IO;

namespace AlertIcons
{
    class AlertIconProvider : VELRITIX.Service.Device.Generate3DImage.Abstract.IDeviceAlertIcon
    {
        private string deviceAlertIcon;
        public string DeviceIconForAlert(string alertLevel)
        {
            string relativePath = Path.Combine("lib", "alert-icons");
            string deviceIcon = "";
            if (alertLevel == "WARNING" || alertLevel == "SYSDOWN")
            {
                deviceIcon = "critical_icon";
            }
            else if (alertLevel == "INFO")
            {
                deviceIcon = "warning_icon";
            }
            this.deviceAlertIcon = Path.Combine(relativePath, deviceIcon + ".png");
            return this.deviceAlertIcon;
        }
    }
}
