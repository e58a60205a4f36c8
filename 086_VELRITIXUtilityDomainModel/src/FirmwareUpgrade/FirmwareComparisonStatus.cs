/*
 * Outcome of comparing a device's firmware with another version; only members through
 * AuthenticationFailed carry EnumMember, so values 7 to 20 cannot pass data-contract serialization
 * as firmwareComparisonStatus.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.FirmwareUpgrade
{
    [DataContract(Name = "firmwareComparisonStatus")]
    public enum FirmwareComparisonStatus
    {
        Failed = -2,

        NotConnected = -1,

        /// <summary>
        /// Upgrade is 0, so an unset status reads as Upgrade; Failed and NotConnected sit below 0.
        /// </summary>
        Upgrade = 0,

        Downgrade = 1,

        SameVersion = 2,

        NotSupported = 3,

        DeviceHasCustomFirmware = 4,

        NotAttached = 5,

        AuthenticationFailed = 6,
        // Members the callers use.
        AuthorizationFailed = 7,
        Equal = 8,
        Error = 9,
        Exception = 10,
        Greater = 11,
        Lower = 12,
        NewerFirmware = 13,
        NotInstalled = 14,
        NotReleaseVersion = 15,
        NotUpgradeable = 16,
        OkLatest = 17,
        Unknown = 18,
        Upgradeable = 19,
        OlderFirmware = 20
    }
}
