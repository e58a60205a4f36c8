using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// Represents the device registration information
    /// Base on the same model defined in the L3 AuthService
    /// </summary>
    public class DeviceRegistrationData
    {
        /// <summary>
        /// Base information
        /// </summary>
        public DeviceRegistrationBaseInfo BaseInfo { get; set; }
        /// <summary>
        /// Firmware information
        /// </summary>
        public DeviceFirmware Firmware { get; set; }
        /// <summary>
        /// Device network information
        /// </summary>
        public NetworkInfo NetworkInfo { get; set; }
        /// <summary>
        /// Option input units
        /// </summary>
        public List<InputOptionUnit> InputOptionUnits { get; set; }
        /// <summary>
        /// Option output units
        /// </summary>
        public List<OutputOptionUnit> OutputOptionUnits { get; set; }
        /// <summary>
        /// Toner info
        /// </summary>
        public List<TonerInfo> Toners { get; set; }
        /// <summary>
        /// Scanner info
        /// </summary>
        public List<ScannerInfo> ScannerInfo { get; set; }
        /// <summary>
        /// Memory information
        /// </summary>
        public DeviceMemory Memory { get; set; }
        /// <summary>
        /// Fiery based info
        /// </summary>
        public FieryOptionInfo FieryInfo { get; set; }
        /// <summary>
        /// Contains supported policy manager functions
        /// </summary>
        public List<int> SupportedPolicyManagerFunctions { get; set; }
        /// <summary>
        /// Emulation info
        /// </summary>
        public List<EmulationInfo> EmulationInfo { get; set; }
        /// <summary>
        /// Option Serial number info
        /// </summary>
        public List<OptionSnInfo> OptionSerialNumberInfo { get; set; }
        /// <summary>
        /// Supported remote maintenance features
        /// </summary>
        public List<int> SupportedRemoteMaintenanceFeatures { get; set; }
        /// <summary>
        /// USB devices info
        /// </summary>
        public List<int> UsbDevicesInfo { get; set; }
        /// <summary>
        /// Fixed units info
        /// </summary>
        public List<DefaultUnit> DefaultUnits { get; set; }
    }
}
