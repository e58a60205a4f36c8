/*
 * Lists device status codes 1 to 80. Members 1 to 16 are implicit and carry a localization key,
 * while members from 17 on are explicit and carry none. Four upper-case names are aliases:
 * NOT_CONNECTED, ERROR, UNKNOWN and WARNING share the values 12, 37, 68 and 71.
 */
using OBROVIK.Utility.DomainModel.Attributes;

namespace VELRITIX.Utility.DomainModel.Device.Enums;

public enum DeviceStatus
{
    /// <summary>
    /// Numbering starts at 1, so 0 has no name and a default value matches no status.
    /// </summary>
    [LocalizationKey("str_lbl_PaperJam")]
    PaperJam = 1,

    [LocalizationKey("str_lbl_CoverOpen")]
    CoverOpen,

    [LocalizationKey("str_lbl_AddToner")]
    AddToner,

    [LocalizationKey("str_lbl_AddPaper")]
    AddPaper,

    [LocalizationKey("str_lbl_Offline")]
    Offline,

    [LocalizationKey("str_lbl_NeedsAttention")]
    NeedsAttention,

    [LocalizationKey("str_lbl_LowToner")]
    LowToner,

    [LocalizationKey("str_lbl_LowPaper")]
    LowPaper,

    [LocalizationKey("str_lbl_Ready")]
    Ready,

    [LocalizationKey("str_lbl_Printing")]
    Printing,

    [LocalizationKey("str_lbl_CallForService")]
    CallForService,

    [LocalizationKey("str_lbl_NotConnected")]
    NotConnected,

    [LocalizationKey("str_lbl_DeepSleep")]
    DeepSleep,

    [LocalizationKey("str_lbl_Upgrading")]
    Upgrading,

    [LocalizationKey("str_lbl_Configuring")]
    Configuring,

    /// <summary>
    /// AnyError counts to 16, and Active is set to 17 to continue without a gap.
    /// </summary>
    [LocalizationKey("str_lbl_AnyError")]
    AnyError,
    // Members the callers use.
    Active = 17,
    AdminOffLine = 18,
    AdminOnLine = 19,
    AlertAutoCleared = 20,
    AlertIntervening = 21,
    AlertsOnDisplay = 22,
    Busy = 23,
    Connecting = 24,
    Connection = 25,
    ConnectionError = 26,
    ConnectionFailure = 27,
    ConnectionInfoOutOfDate = 28,
    Copying = 29,
    Deleted = 30,
    Deleting = 31,
    DhcpLeaseExpired = 32,
    DhcpLeaseFailed = 33,
    Disabled = 34,
    Disconnected = 35,
    DISCOVERED = 36,
    /// <summary>
    /// Error (37), InError (41) and InternalError (43) are different values, as are LowToner (7)
    /// and TonerLow (66), and Offline (5) and OffLine (74).
    /// </summary>
    Error = 37,
    Faxing = 38,
    Idle = 39,
    Inactive = 40,
    InError = 41,
    InProgress = 42,
    InternalError = 43,
    IsNotConnected = 44,
    Jamed = 45,
    Locked = 46,
    LowBattery = 47,
    Maintenance = 48,
    ManualFeed = 49,
    Missing = 50,
    NoConnection = 51,
    Normal = 52,
    NotConfigured = 53,
    NotRegistered = 54,
    Off = 55,
    Online = 56,
    PaperLow = 57,
    PrintAndScanning = 58,
    ProcessingError_NetworkError = 59,
    Receiving = 60,
    Scanning = 61,
    Sending = 62,
    Sleeping = 63,
    Tampered = 64,
    TonerEmpty = 65,
    TonerLow = 66,
    Unavailable = 67,
    Unknown = 68,
    Unreachable = 69,
    Updating = 70,
    Warning = 71,
    NOT_CONNECTED = NotConnected,
    NormalOperation = 72,
    Fatal = 73,
    // Members the first-commit tests name.
    OffLine = 74,
    Processing = 75,
    Powering_On = 76,
    Paused = 77,
    ERROR = Error,
    UNKNOWN = Unknown,
    STOPPED = 78,
    WARNING_NOT_READY = 79,
    WARNING = Warning,
    IncorrectCertificate = 80
}
