namespace VELRITIX.Utility.Communication.Importer
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Device authentication settings updated.
    /// </summary>
    [DataContract(Name = "deviceAuthSettingsUpdated")]
    public class DeviceAuthSettingsUpdated
    {
        /// <summary>
        /// Gets or sets a value indicating whether is at least one device udated.
        /// </summary>
        [DataMember(Name = "isAtLeastOneDeviceUpdated")]
        public bool IsAtLeastOneDeviceUpdated { get; set; }
    }
}
