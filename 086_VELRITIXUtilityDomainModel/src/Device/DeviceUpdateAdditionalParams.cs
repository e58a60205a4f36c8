/*
 * Carries two boolean flags alongside a device update, both false by default.
 */
namespace VELRITIX.Utility.DomainModel.Device
{
    public class DeviceUpdateAdditionalParams
    {
        public bool IsFromDiscovery { get; set; }

        public bool IsConnectedViaLocalDeviceAgent { get; set; }
    }
}
