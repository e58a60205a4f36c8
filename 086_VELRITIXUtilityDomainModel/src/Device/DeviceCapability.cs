/*
 * Holds a device's capability and status flags as a data contract, so they can be serialized under
 * fixed camelCase member names. Nullable flags can carry a third state, null, apart from true and
 * false. Plain bool flags read false whenever no value was set or received. Some flags are kept in
 * memory only and are left out of serialized data.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// The contract name and each DataMember name set the serialized names, so renaming a C#
    /// property keeps the format, but changing a Name string stops older payloads from binding.
    /// </summary>
    [DataContract(Name = "deviceCapability")]
    public class DeviceCapability
    {
        /// <summary>
        /// Null is kept apart from false, so code reading this flag has to handle the null case
        /// separately.
        /// </summary>
        [DataMember(Name = "isColor")]
    public bool? IsColor { get; set; }
        
        [DataMember(Name = "isSupportDuplex")]
    public bool? IsSupportDuplex { get; set; }
        
        [DataMember(Name = "isSupportHddSsd")]
    public bool? IsSupportHddSsd { get; set; }
        
        [DataMember(Name = "isSupportScanner")]
    public bool? IsSupportScanner { get; set; }
        
        [DataMember(Name = "isSupportFax")]
    public bool? IsSupportFax { get; set; }
        
        [DataMember(Name = "isOptionalHddInstalled")]
    public bool? IsOptionalHddInstalled { get; set; }
        
        [DataMember(Name = "isSupportStaple")]
    public bool? IsSupportStaple { get; set; }
        
        [DataMember(Name = "isSupportPunch")]
    public bool? IsSupportPunch { get; set; }
        
        [DataMember(Name = "isSupportCardReader")]
    public bool? IsSupportCardReader { get; set; }
        
        [DataMember(Name = "allowlistingValue")]
    public bool? AllowlistingValue { get; set; }
        
        [DataMember(Name = "secureBootValue")]
    public bool? SecureBootValue { get; set; }
        
        [DataMember(Name = "secureBootFWValue")]
    public bool? SecureBootFWValue { get; set; }
        
        [DataMember(Name = "isSupportAddressBook")]
    public bool? IsSupportAddressBook { get; set; }
        
        [DataMember(Name = "isSupportDocumentBox")]
    public bool? IsSupportDocumentBox { get; set; }
        
        [DataMember(Name = "isSupportUserList")]
    public bool? IsSupportUserList { get; set; }
        
        [DataMember(Name = "isSupportJobLog")]
    public bool? IsSupportJobLog { get; set; }
        
        [DataMember(Name = "isSslSupported")]
    public bool? IsSslSupported { get; set; }
        
        [DataMember(Name = "isSupportMaintenanceKit")]
    public bool? IsSupportMaintenanceKit { get; set; }
        
        [DataMember(Name = "isSupportCloudAccess")]
    public bool? IsSupportCloudAccess { get; set; }

        /// <summary>
        /// This flag is serialized under its own name, separately from IsSslSupported.
        /// </summary>
        [DataMember(Name = "isSslEnabled")]
    public bool? IsSslEnabled { get; set; }

        /// <summary>
        /// Unlike the flags above, this one is non-nullable, so a payload without the member leaves
        /// it false rather than null.
        /// </summary>
        [DataMember(Name = "isLocationWritable")]
    public bool IsLocationWritable { get; set; }

        [DataMember(Name = "isAssetNumberWritable")]
    public bool IsAssetNumberWritable { get; set; }

        [DataMember(Name = "isCcrxPwEnabled")]
    public bool IsCcrxPwEnabled { get; set; }

        /// <summary>
        /// This flag is not serialized, so it is lost on a round trip and must be set again after
        /// deserializing.
        /// </summary>
        [IgnoreDataMember]
    public bool IsScanExtensionActivated { get; set; }

        [IgnoreDataMember]
    public bool IsPdfSearchable { get; set; }

        [IgnoreDataMember]
    public bool IsWifiConnected { get; set; }

        /// <summary>
        /// This flag is nullable but not serialized, so after deserializing it stays null until
        /// code assigns it.
        /// </summary>
        [IgnoreDataMember]
    public bool? IsMFPSupported { get; set; }

        /// <summary>
        /// Non-nullable and serialized again, so an absent member comes back as false.
        /// </summary>
        [DataMember(Name = "isWasteTonerBoxSupported")]
    public bool IsWasteTonerBoxSupported { get; set; }

        [DataMember(Name = "isDualContainerSupported")]
    public bool IsDualContainerSupported { get; set; }

        [DataMember(Name = "isRemoteServiceSettingsSupported")]
    public bool IsRemoteServiceSettingsSupported { get; set; }
    }
}
