namespace VELRITIX.Utility.DomainModel.Reports.Enums;

/// <summary>
/// Other and Unknown sit far above codes 0 to 7, leaving room between.
/// </summary>
public enum GeneralOutOfServiceReason
{
    Offline = 0,
    CoverOpen = 1,
    PaperJam = 2,
    OutOfToner = 3,
    OutOfPaper = 4,
    CallForService = 5,
    SystemError = 6,
    NotConnected = 7,
    Other = 888888,
    Unknown = 999999
}
