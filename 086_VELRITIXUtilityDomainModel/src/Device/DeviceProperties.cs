using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// Specifies the various device poperties
    /// </summary>
    [DataContract(Name = "deviceProperties")]
    public class DeviceProperties
    {
        /// <summary>
        /// Basic information about the device
        /// </summary>
        [DataMember(Name = "baseInfo")]
        public DeviceBaseInfo BaseInfo { get; set; }
        /// <summary>
        /// Connection parameter information devices
        /// </summary>
        [DataMember(Name = "connectionParams")]
        public DeviceConnectionParams ConnectionParams { get; set; }
        /// <summary>
        /// Firmware information
        /// </summary>
        [DataMember(Name = "firmware")]
        public DeviceFirmware Firmware { get; set; }
        /// <summary>
        /// Device capabilities
        /// </summary>
        [DataMember(Name = "capability")]
        public DeviceCapability Capability { get; set; }
        /// <summary>
        /// Device option units information
        /// </summary>
        [DataMember(Name = "units")]
        public List<DeviceOptionUnit> Units { get; set; }
        /// <summary>
        /// Device media input details
        /// </summary>
        [DataMember(Name = "mediaInputs")]
        public List<DeviceMediaInput> MediaInputs { get; set; }
        /// <summary>
        /// Device maintenance kit info
        /// </summary>
        [DataMember(Name = "maintenanceKit")]
        public List<DeviceMaintenanceKit> MaintenanceKit { get; set; }
        /// <summary>
        /// Device memory information
        /// </summary>
        [DataMember(Name = "memory")]
        public DeviceMemory Memory { get; set; }
        /// <summary>
        /// Customer tags
        /// </summary>
        [DataMember(Name = "tags")]
        public IEnumerable<string> Tags { get; set; }
        /// <summary>
        /// Panel messages
        /// </summary>
        [DataMember(Name = "panelMessages")]
        public IEnumerable<string> PanelMessages { get; set; }
        /// <summary>
        /// Device wireless properties
        /// </summary>
        [DataMember(Name = "wirelessProperties")]
        public DeviceWirelessProperties WirelessProperties { get; set; }
        /// <summary>
        /// Indicates whether the device is registered or not
        /// </summary>
        [DataMember(Name = "isRegistered")]
        public bool? IsRegistered { get; set; }
        /// <summary>
        /// Registration server url
        /// </summary>
        [DataMember(Name = "registerationServerUrl")]
        public string RegisterationServerUrl { get; set; }
    }
}
