/*
 * Reasons a device is out of service, in three numeric bands: general states 0 to 7, the
 * catch-alls Other 888888 and Unknown 999999, then the added reasons.
 */
namespace VELRITIX.Utility.DomainModel.Reports.Enums;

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
    Unknown = 999999,
    // Members the callers use.
    AuxiliaryStopped = 1000000,
    Communication = 1000001,
    InvalidData = 1000002,
    MaintenanceStop = 1000003,
    Malfunction = 1000004,
    NoAlerts = 1000005,
    NotMonitored = 1000006,
    OpticalFailure = 1000007,
    Post = 1000008,
    Power = 1000009,
    UnderService = 1000010,
    WaterInFilter = 1000011,
    Misfeed = 1000012,
    DuplexUnit = 1000013,
    Toner = 1000014,
    Jam = 1000015
}
