/*
 * Records which management features a single device supports, as a data contract whose member
 * names form the serialized camelCase shape. A subclass reuses every flag and adds device counts
 * for a view that covers several devices.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// The Name strings in these attributes, not the C# property names, decide the serialized field
    /// names. Renaming a property keeps the wire format, but editing a Name string changes what
    /// readers of the data see.
    /// </summary>
    [DataContract(Name = "deviceSupportedFunctionality")]
    public class DeviceSupportedFunctionality
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }
        [DataMember(Name = "deviceGeneration")]
        public string DeviceGeneration { get; set; }
        /// <summary>
        /// Every flag is a plain bool, so it is false unless set; a capability left out of the data
        /// therefore reads as unsupported.
        /// </summary>
        [DataMember(Name = "isAddressBookSupported")]
        public bool IsAddressBookSupported { get; set; }
        [DataMember(Name = "isDepartmentalAddressBookSupported")]
        public bool IsDepartmentalAddressBookSupported { get; set; }
        [DataMember(Name = "isHyPasSupported")]
        public bool IsHyPasSupported { get; set; }
        [DataMember(Name = "isCertificatesSupported")]
        public bool IsCertificatesSupported { get; set; }
        [DataMember(Name = "isScepSettingsSupported")]
        public bool IsScepSettingsSupported { get; set; }
        [DataMember(Name = "isOptionalFunctionsSupported")]
        public bool IsOptionalFunctionsSupported { get; set; }
        [DataMember(Name = "isFirmwareUpgradeSupported")]
        public bool IsFirmwareUpgradeSupported { get; set; }
        [DataMember(Name = "isRestartDeviceSupported")]
        public bool IsRestartDeviceSupported { get; set; }
        [DataMember(Name = "isDeviceSettingsSupported")]
        public bool IsDeviceSettingsSupported { get; set; }
        [DataMember(Name = "isPanelNoteSupported")]
        public bool IsPanelNoteSupported { get; set; }
        [DataMember(Name = "isSimpleLoginKeySupported")]
        public bool IsSimpleLoginKeySupported { get; set; }
        [DataMember(Name = "isUserListSupported")]
        public bool IsUserListSupported { get; set; }
        [DataMember(Name = "isNetworkGroupSupported")]
        public bool IsNetworkGroupSupported { get; set; }
        [DataMember(Name = "isDocumentBoxSupported")]
        public bool IsDocumentBoxSupported { get; set; }
        [DataMember(Name = "isDirectRegistrationSupported")]
        public bool IsDirectRegistrationSupported { get; set; }
        /// <summary>
        /// This is the one member that uses the "are" prefix in both its property name and its
        /// serialized name, so its serialized name must stay exactly as written.
        /// </summary>
        [DataMember(Name = "areAuthenticationSettingsSupported")]
        public bool AreAuthenticationSettingsSupported { get; set; }
        [DataMember(Name = "isTcpSendDataSupported")]
        public bool IsTcpSendDataSupported { get; set; }
        [DataMember(Name = "isDeviceHomePageSupported")]
        public bool IsDeviceHomePageSupported { get; set; }
        [DataMember(Name = "isLocationWritable")]
        public bool IsLocationWritable { get; set; }
        [DataMember(Name = "isFaxSupported")]
        public bool IsFaxSupported { get; set; }
        [DataMember(Name = "isRemoteServicesSettingsSupported")]
        public bool IsRemoteServicesSettingsSupported { get; set; }
        [DataMember(Name = "isDocImpexSupported")]
        public bool IsDocImpexSupported { get; set; }
        [DataMember(Name = "isSysImpexSupported")]
        public bool IsSysImpexSupported { get; set; }
        [DataMember(Name = "isCloudAccessSupported")]
        public bool IsCloudAccessSupported { get; set; }
        [DataMember(Name = "isAccountsSupported")]
        public bool IsAccountsSupported { get; set; }
        [DataMember(Name = "isMediaGroupSupported")]
        public bool IsMediaGroupSupported { get; set; }
        [DataMember(Name = "isSizeListSupported")]
        public bool IsSizeListSupported { get; set; }
    }

    /// <summary>
    /// The attribute has no Name, so the contract takes the class name. Because the base class is
    /// also a data contract, all of the base flags are serialized together with the two counts.
    /// </summary>
    [DataContract]
    public class MultipleDevicesSupportedFunctionality : DeviceSupportedFunctionality
    {
        [DataMember(Name = "devicesCount")]
        public int DevicesCount { get; set; }
        [DataMember(Name = "usbDevicesCount")]
        public int UsbDevicesCount { get; set; }
    }
}
