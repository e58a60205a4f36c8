using System.Collections.Generic;
using System.Runtime.Serialization;

using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using VELRITIX.Utility.DomainModel.ImportMinezo;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// General device extraction properties
    /// </summary>
    public class GeneralDeviceExtractionProperties
    {
        /// <summary>
        /// Device Firmware information
        /// </summary>
        [DataMember]
        public DeviceFirmware Firmware { get; set; }

        /// <summary>
        /// Device Capability related information
        /// </summary>
        [DataMember]
        public DeviceCapability Capability { get; set; }

        /// <summary>
        /// Represents the device units
        /// </summary>
        [DataMember]
        public List<DeviceOptionUnit> Units { get; set; }

        /// <summary>
        /// Media insert slots
        /// </summary>
        [DataMember]
        public List<DeviceMediaInput> MediaInputs { get; set; }

        /// <summary>
        /// Maintenance kit
        /// </summary>
        [DataMember]
        public List<DeviceMaintenanceKit> MaintenanceKit { get; set; }

        /// <summary>
        /// Device memory
        /// </summary>
        [DataMember]
        public DeviceMemory Memory { get; set; }

        /// <summary>
        /// MFP Location
        /// </summary>
        [DataMember]
        public string SysLocation { get; set; }

        /// <summary>
        /// Panel messages
        /// </summary>
        [DataMember]
        public IEnumerable<string> PanelMessages { get; set; }

        /// <summary>
        /// Max print speed
        /// </summary>
        [DataMember]
        public int? PrintSpeed { get; set; }

        /// <summary>
        /// Device status
        /// </summary>
        [DataMember]
        public DeviceStatus DeviceStatus { get; set; }

        /// <summary>
        /// Device asset Asset number
        /// </summary>
        [DataMember]
        public string AssetNumber { get; set; }

        /// <summary>
        /// Indicates whether the device is registered
        /// </summary>
        [DataMember]
        public bool? IsRegistered { get; set; }

        /// <summary>
        /// Device registration server URL
        /// </summary>
        [DataMember]
        public string RegisterationServerUrl { get; set; }

        /// <summary>
        /// Authentication Mode used for the device
        /// </summary>
        [DataMember]
        public AuthenticateMode AuthenticationMode { get; set; }

        /// <summary>
        /// EquipmentID
        /// </summary>
        [DataMember]
        public string EquipmentId { get; set; }

        /// <summary>
        /// Device wireless properties
        /// </summary>
        [DataMember]
        public DeviceWirelessProperties Wireless { get; set; }

        /// <summary>
        /// HostName
        /// </summary>
        [DataMember]
        public string HostName { get; set; }

        /// <summary>
        /// Imports Status
        /// </summary>
        [DataMember]
        public Status ImportStatus { get; set; }

        /// <summary>
        /// Document Box Max Quota
        /// </summary>
        [DataMember]
        public int? DocumentBoxMaxQuota { get; set; }

        /// <summary>
        /// Device PnpId
        /// </summary>
        public string PnpId { get; set; }

        /// <summary>
        /// Network information of Vendor/Model
        /// </summary>
        public NetworkInfo NetworkInfo { get; set; }

        /// <summary>
        /// Indicates whether the device is TDRS device or not
        /// </summary>
        public bool IsTdrsDevice { get; set; }

        /// <summary>
        /// Time Zone
        /// </summary>
        public string TimeZone { get; set; }

        /// <summary>
        /// Fiery option info
        /// </summary>
        public FieryOptionInfo FieryInfo { get; set; }

        /// <summary>
        /// Supported policy manager function
        /// </summary>
        public List<int> SupportedPolicyManagerFunctions { get; set; }

        /// <summary>
        /// Emulation details for the device. This property, and every property from PnpId down, has
        /// no DataMember attribute. The class itself has no DataContract attribute, so
        /// DataContractSerializer still serializes all public properties and these members are
        /// included. If a DataContract attribute is ever added to the class, only the members
        /// marked DataMember would be serialized, and these would silently drop out of the payload.
        /// Adding DataMember to these properties, or leaving them off, is therefore a decision
        /// about the wire shape and should be made on purpose. Several of these members are value
        /// types: IsTdrsDevice, MaxHyPasApps and MaxHyPasAppsForMobile. When nothing was read from
        /// the device they hold false or zero, which cannot be told apart from a real reading of
        /// false or zero. By contrast, PrintSpeed and DocumentBoxMaxQuota above are nullable, so
        /// their absence stays visible. The list properties are never initialised here, so callers
        /// must handle null lists as well as empty ones.
        /// </summary>
        public List<EmulationInfo> EmulationInfos { get; set; }

        /// <summary>
        /// Hypas api version on the device
        /// </summary>
        public string HyPasApiVersion { get; set; }

        /// <summary>
        /// Max HyPas application supported
        /// </summary>
        public int MaxHyPasApps { get; set; }

        /// <summary>
        /// Option serial numbers info.
        /// </summary>
        public List<OptionSnInfo> OptionSerialNumberInfo { get; set; }

        /// <summary>
        /// Remote Features Supported
        /// </summary>
        public List<int> SupportedRemoteMaintenanceFeatures { get; set; }

        /// <summary>
        /// Max HyPas application for mobile supported
        /// </summary>
        public int MaxHyPasAppsForMobile { get; set; }

        /// <summary>
        /// Connected usb Devices Info
        /// </summary>
        public List<int> UsbDevicesInfo { get; set; }

        /// <summary>
        /// Default Units 
        /// </summary>
        public List<DefaultUnit> DefaultUnits { get; set; }

        /// <summary>
        /// Display language installed on the mfp
        /// </summary>
        public string DisplayLanguage { get; set; }

        /// <summary>
        /// Installed hypa applications on the device
        /// </summary>
        public List<HyPASApplication> HyPasApplications { get; set; }

        /// <summary>
        /// List of the installed optional functions on the device
        /// </summary>
        public List<OptionalFunction> OptionalFunctions { get; set; }

        /// <summary>
        /// Brand name for device
        /// </summary>
        public string BrandName { get; set; }

        /// <summary>
        /// OEM brand name for device
        /// </summary>
        public string OEMBrandName { get; set; }
    }
}
