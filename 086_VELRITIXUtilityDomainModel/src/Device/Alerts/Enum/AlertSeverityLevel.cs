/*
 * Lists alert severities at 1, 3, 4 and 5, then Unspecified at 100 and further levels from 101 to
 * 112. The values 2 and 6 to 99 have no member.
 */
namespace VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

public enum AlertSeverityLevel
{
    Other = 1,

    Critical = 3,

    Warning = 4,

    WarningBinaryChangeEvent = 5,

    Unspecified = 100,
    // Members the callers use.
    ActionRequired = 101,
    CriticalError = 102,
    CriticalFailure = 103,
    Emergency = 104,
    Error = 105,
    Info = 106,
    None = 107,
    Notice = 108,
    Unknown = 109,
    Urgent = 110,
    WarningToIAI = 111,
    // Members the first-commit tests name.
    Required_Attempt = 112
}
