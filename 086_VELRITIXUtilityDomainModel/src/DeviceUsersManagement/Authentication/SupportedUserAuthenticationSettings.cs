/*
 * Reports, under the data contract names in its DataMember attributes, which password, account and
 * storage options a device offers. The caller reads these flags before showing those settings.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication
{
    /// <summary>
    /// Which user authentication settings a device supports, and the general authentication
    /// capabilities where the device model has them (null otherwise).
    /// </summary>
    [DataContract(Name = "supportedUserAuthenticationSettings")]
    public class SupportedUserAuthenticationSettings
    {
        /// <summary>
        /// A bool left out of the incoming data stays false after deserialization, so a missing key
        /// reads as false.
        /// </summary>
        [DataMember(Name = "isPasswordPolicySupported")]
        public bool IsPasswordPolicySupported { get; set; }

        [DataMember(Name = "isAccountLockoutSupported")]
        public bool IsAccountLockoutSupported { get; set; }

        [DataMember(Name = "isRejectCommonPasswordsSupported")]
        public bool IsRejectCommonPasswordsSupported { get; set; }

        [DataMember(Name = "isNoMoreTwoIdenticalCharatersSupported")]
        public bool IsNoMoreTwoIdenticalCharatersSupported { get; set; }

        [DataMember(Name = "isHddSsdSupported")]
        public bool IsHddSsdSupported { get; set; }

        [DataMember(Name = "isFaxInstalled")]
        public bool IsFaxInstalled { get; set; }

        [DataMember(Name = "isSDCardInstalled")]
        public bool IsSDCardInstalled { get; set; }

        /// <summary>
        /// This is the only nested contract here, so callers must check it for null before reading
        /// its capabilities.
        /// </summary>
        [DataMember(Name = "generalAuthenticationSettingsCapabilities")]
        public DeviceAuthenticationSettingsCapabilities GeneralAuthenticationSettingsCapabilities { get; set; }
    }
}
