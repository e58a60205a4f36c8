/*
 * Maps an alert level to a relative icon path under lib/alert-icons, built fresh on each call.
 */
using System.IO;
using VELRITIX.Service.Device.Generate3DImage.Abstract;

namespace VELRITIX.Service.Device.Generate3DImage
{
    /// <summary>
    /// providing static alert icon based on alert serverity
    /// </summary>
    internal class DeviceAlertIcon : IDeviceAlertIcon
    {
        string imagePath;
        public string DeviceIconForAlert(string alertLevel)
        {
            string imageFolder = Path.Combine("lib", "alert-icons");
            string imageName = "";
            // Matching is exact and case-sensitive; any other level, null included, leaves the
            // name empty, so the result ends in a bare ".png".
            if (alertLevel == "WARNING" || alertLevel == "SYSDOWN")
            {
                imageName = "critical_icon";
            }
            else if (alertLevel == "INFO")
            {
                imageName = "warning_icon";
            }
            imagePath = Path.Combine(imageFolder, imageName + ".png");

            return imagePath;
        }
    }
}
