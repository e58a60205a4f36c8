using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.FirmwareUpgrade
{
    /// <summary>
    /// Negative values mean the comparison could not run. Upgrade is 0, so
    /// default(FirmwareComparisonStatus) reads as Upgrade, not as a failure.
    /// </summary>
    [DataContract(Name = "firmwareComparisonStatus")]
    public enum FirmwareComparisonStatus
    {
        Failed = -2,

        NotConnected = -1,

        Upgrade = 0,

        Downgrade = 1,

        SameVersion = 2,

        NotSupported = 3,

        DeviceHasCustomFirmware = 4,

        NotAttached = 5,

        AuthenticationFailed = 6
    }
}
