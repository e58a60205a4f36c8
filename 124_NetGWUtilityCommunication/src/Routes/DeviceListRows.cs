/*
 * Holds the device-list route segment constants; Type and MainRoute share one value.
 */
namespace NetGW.Utility.Communication.Routes
{
    public class DeviceListRows
    {
        public const string Type = "device-list";

        public const string MainRoute = "device-list";

        public const string GetDevices = "devices";
    }
}
