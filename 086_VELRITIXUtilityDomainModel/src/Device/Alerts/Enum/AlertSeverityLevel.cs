namespace VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

public enum AlertSeverityLevel
{
    /// <summary>
    /// Value 2 has no member, and Unspecified is 100, well apart from the others.
    /// </summary>
    Other = 1,

    Critical = 3,

    Warning = 4,

    WarningBinaryChangeEvent = 5,

    Unspecified = 100
}
