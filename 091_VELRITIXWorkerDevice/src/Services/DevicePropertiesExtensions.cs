using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.Worker.Device.Services
{
    /// <summary>
    /// The general properties as last stored for a device, read back from its stored properties.
    /// </summary>
    public static class DevicePropertiesExtensions
    {
        /// <summary>
        /// Copies what the stored properties hold into general properties; what they don't hold
        /// (import status, authentication mode ...) keeps its default. Null gives empty properties.
        /// </summary>
        public static GeneralDeviceExtractionProperties Convert(this DeviceProperties deviceProperties)
        {
            var result = new GeneralDeviceExtractionProperties();
            if (deviceProperties == null)
            {
                return result;
            }

            result.Firmware = deviceProperties.Firmware;
            result.Capability = deviceProperties.Capability;
            result.Units = deviceProperties.Units;
            result.MediaInputs = deviceProperties.MediaInputs;
            result.MaintenanceKit = deviceProperties.MaintenanceKit;
            result.Memory = deviceProperties.Memory;
            result.PanelMessages = deviceProperties.PanelMessages;
            result.Wireless = deviceProperties.WirelessProperties;
            result.IsRegistered = deviceProperties.IsRegistered;
            result.RegisterationServerUrl = deviceProperties.RegisterationServerUrl;

            if (deviceProperties.BaseInfo != null)
            {
                result.SysLocation = deviceProperties.BaseInfo.SysLocation;
                result.AssetNumber = deviceProperties.BaseInfo.AssetNumber;
                result.HostName = deviceProperties.BaseInfo.HostName;
                result.EquipmentId = deviceProperties.BaseInfo.EquipmentId;
                result.PrintSpeed = deviceProperties.BaseInfo.PrintSpeed;
            }

            return result;
        }
    }
}
