/*
 * Contract that turns an alert level string into an icon file path.
 */
namespace VELRITIX.Service.Device.Generate3DImage.Abstract
{
    public interface IDeviceAlertIcon
    {
        string DeviceIconForAlert(string alertLevel);
    }
}
