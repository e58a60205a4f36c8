/*
 * Numbers printer alert codes in blocks: 1 to 8, 9 to 38, 501 to 507, 801 to 813, 901 to 904, 1001
 * to 1005, 1101 to 1115, 1301 to 1304, 1501 to 1509 and 1801 to 1870, plus two codes at 0x7C00 and
 * 0x7C01. A member without an initializer takes the previous value plus one, so inserting a member
 * inside a block shifts every later implicit member of that block. No two members share a value.
 */
namespace VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

public enum AlertCode
{
    #region General Printer Group
    Other = 1,
    Unknown = 2,
    /// <summary>
    /// CoverOpen continues from Unknown, so it is 3, and the implicit count ends this group with
    /// Jam at 8.
    /// </summary>
    CoverOpen,
    CoverClosed,
    InterlockOpen,
    InterlockClosed,
    ConfigurationChange,
    Jam,
    #endregion /** General Printer Group */

    #region Subunit Group
    /// <summary>
    /// SubunitMissing restarts at 9, right after Jam, and the run ends with
    /// SubunitThermistorFailure at 38.
    /// </summary>
    SubunitMissing = 9,
    SubunitLifeAlmostOver,
    SubunitLifeOver,
    SubunitAlmostEmpty,
    SubunitEmpty,
    SubunitAlmostFull,
    SubunitFull,
    SubunitNearLimit,
    SubunitAtLimit,
    SubunitOpened,
    SubunitClosed,
    SubunitTurnedOn,
    SubunitTurnedOff,
    SubunitOffline,
    SubunitPowerSaver,
    SubunitWarmingUp,
    SubunitAdded,
    SubunitRemoved,
    SubunitResourceAdded,
    SubunitResourceRemoved,
    SubunitRecoverableFailure,
    SubunitUnrecoverableFailure,
    SubunitRecoverableStorageError,
    SubunitUnrecoverableStorageError,
    SubunitMotorFailure,
    SubunitMemoryExhausted,
    SubunitUnderTemperature,
    SubunitOverTemperature,
    SubunitTimingFailure,
    SubunitThermistorFailure,
    #endregion /** Subunit Group */

    #region Cover Group
    /// <summary>
    /// DoorClosed follows as 502, and the next group starts explicitly at 503, so the two blocks
    /// meet without overlap.
    /// </summary>
    DoorOpen = 501,
    DoorClosed,
    #endregion /** Cover Group */

    #region Location Group
    PowerUp = 503,
    PowerDown = 504,
    PrinterNMSReset = 505,
    PrinterManualReset = 506,
    PrinterReadyToPrint = 507,
    #endregion /** Location Group */

    #region Input Group
    /// <summary>
    /// The input codes run from 801 to 813; for example, InputMediaSupplyEmpty is 808 and
    /// InputCannotFeedSizeSelected is 813.
    /// </summary>
    InputMediaTrayMissing = 801,
    InputMediaSizeChange,
    InputMediaWeightChange,
    InputMediaTypeChange,
    InputMediaColorChange,
    InputMediaFormPartsChange,
    InputMediaSupplyLow,
    InputMediaSupplyEmpty,
    InputMediaChangeRequest,
    InputManualInputRequest,
    InputTrayPositionFailure,
    InputTrayElevationFailure,
    InputCannotFeedSizeSelected,
    #endregion /** Input Group */

    #region Output Group
    OutputMediaTrayMissing = 901,
    OutputMediaTrayAlmostFull,  // 902
    OutputMediaTrayFull,        // 903
    OutputMailboxSelectFailure, // 904
    #endregion /** Output Group */

    #region Marker Group
    /// <summary>
    /// The fuser codes take 1001 to 1005, and the supply codes restart at 1101.
    /// </summary>
    MarkerFuserUnderTemperature = 1001,
    MarkerFuserOverTemperature,
    MarkerFuserTimingFailure,
    MarkerFuserThermistorFailure,
    MarkerAdjustingPrintQuality,

    MarkerTonerEmpty = 1101,
    MarkerInkEmpty,
    MarkerPrintRibbonEmpty,

    MarkerTonerAlmostEmpty,     // 1104
    MarkerInkAlmostEmpty,       // 1105
    MarkerPrintRibbonAlmostEmpty,// 1106
    /// <summary>
    /// Counting on from 1106, the waste receptacle codes take 1107 to 1110 and the OPC life codes
    /// take 1111 and 1112.
    /// </summary>
    MarkerWasteTonerReceptacleAlmostFull,
    MarkerWasteInkReceptacleAlmostFull,
    MarkerWasteTonerReceptacleFull,
    MarkerWasteInkReceptacleFull,// 1110
    MarkerOpcLifeAlmostOver,
    MarkerOpcLifeOver,

    MarkerDeveloperAlmostEmpty, // 1113
    MarkerDeveloperEmpty,
    /// <summary>
    /// The explicit 1115 equals what the implicit count after MarkerDeveloperEmpty (1114) would
    /// give.
    /// </summary>
    MarkerTonerCartridgeMissing = 1115,
    #endregion /** Marker Group */

    #region Media Path Group
    MediaPathMediaTrayMissing = 1301,
    MediaPathMediaTrayAlmostFull,
    MediaPathMediaTrayFull,
    MediaPathCannotDuplexMediaSelected, // 1304
    #endregion /** Media Path Group */

    #region Interpreter Group
    InterpreterMemoryIncrease = 1501,
    InterpreterMemoryDecrease,
    InterpreterCartridgeAdded,
    InterpreterCartridgeDeleted,
    InterpreterResourceAdded,
    InterpreterResourceDeleted,
    /// <summary>
    /// InterpreterResourceUnavailable is 1507, the last implicit value; 1508 has no member because
    /// the next member is set to 1509.
    /// </summary>
    InterpreterResourceUnavailable,
    InterpreterComplexPageEncountered = 1509,
    #endregion /** Interpreter Group */

    #region Alert Group
    AlertRemovalOfBinaryChangeEntry = 1801,
    // Members the callers use.
    Alert1 = 1802,
    Alert1001 = 1803,
    Alert1101 = 1804,
    Alert1104 = 1805,
    Alert1107 = 1806,
    Alert1109 = 1807,
    Alert1111 = 1808,
    Alert1115 = 1809,
    Alert3 = 1810,
    Alert801 = 1811,
    Alert808 = 1812,
    Alert809 = 1813,
    Alert810 = 1814,
    Alert812 = 1815,
    Alert903 = 1816,
    AlertDevHwInitOpcNum = 1817,
    AlertDevHwTonerEmptyColor = 1818,
    AlertDevHwTonerHighColor = 1819,
    AlertDevHwTonerSpotColor = 1820,
    AlertDevHwTonerSpotWarnColor = 1821,
    AlertErrPerCloseInnerFinisherStitchDoor = 1822,
    AlertPerCalExecutingAutoBTR = 1823,
    AlertPerCleanPunchDev = 1824,
    AlertPerCleanPunchDust = 1825,
    AlertPerLowReadyEjectTray = 1826,
    AlertPerMECCColorChange = 1827,
    AlertPerReplacePunchDust = 1828,
    AlertPerShiaiPaperTray2 = 1829,
    AlertSetColorRatio = 1830,
    AlertSleep = 1831,
    BookletCannotBeCreated = 1832,
    BookletOutOfThicknessLimits = 1833,
    CoverOpenAlertCode = 1834,
    DocumentSizeNotSupported = 1835,
    DrumCartridgeLifeNearTheEndNotificationAlertCode = 1836,
    FAX1104 = 1837,
    FeedSourceCorrupted = 1838,
    FreeMemoryLimitReached = 1839,
    FreeMemoryLimitReachedInputResourceStore = 1840,
    FuserUnderTemperatureAlertCode = 1841,
    InputMediaChangeRequestAlertCode = 1842,
    InputMediaSupplyEmptyAlertCode = 1843,
    InputMediaTrayMissingAlertCode = 1844,
    InputTrayElevationFailureAlertCode = 1845,
    ManualInputrequestAlertCode = 1846,
    MediaJamAlertCode = 1847,
    OK = 1848,
    OpcLow = 1849,
    OutputMediaTrayFullAlertCode = 1850,
    PowerSaveMode = 1851,
    RecoverableFailure = 1852,
    SCAN1101 = 1853,
    StartGuideLowtoner = 1854,
    StatusCurrentAlert = 1855,
    TonerCartridgeEmptyAlertCode = 1856,
    TonerCartridgeLowAlertCode = 1857,
    TonerCartridgeMissingAlertCode = 1858,
    TonerHigh = 1859,
    TonerSpot = 1860,
    TonerSpotWarn = 1861,
    TrayBinBelt = 1862,
    UnrecoverableFailure = 1863,
    WasteInstalledAlertCode = 1864,
    WasteTonerBoxAlmostEmptyAlertCode = 1865,
    WasteTonerBoxNearlyFullNotificationAlertCode = 1866,
    // Members the first-commit tests name.
    _020_Device_Out_Of_Memory = 1867,
    _0x44D_Output_bin_is_full = 1868,
    _03_ADF_Cover_Open = 1869,
    _0x325_Printer_door_is_open = 1870,
    // Codes the notifications worker (105) names; no caller fixes the ids below.
    ExceptionDetected = 0x7C00,
    OutputTrayOverload = 0x7C01
    #endregion /** Trap Group */
}
