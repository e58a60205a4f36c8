/*
 * Names decoded device alert messages, each with a fixed number: messages 0 to 206 with gaps, 5000
 * to 5022, three values from 999997 to 999999, and a run from 7777777 to 7777987. Every member has
 * an initializer, so reordering the lines changes no value. Dev00000007 and WasteTonerFull reuse
 * the values of DevicePhantomMark and BinIsFull. An int that matches no member still casts to the
 * type; ToString then prints its digits, and Enum.IsDefined returns false.
 */
namespace VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

public enum DecodedAlert
{
    /// <summary>
    /// 0 is the default of the type, so an unset field reads as this sleeping or warming-up
    /// message. It does not read as None, which is 7777952.
    /// </summary>
    ThePrintingSystemIsSleepingOrWarmingUpAndIsNotReady = 0,

    ThereIsNotEnoughMemoryToProcessTheCurrentJobCorrectly = 1,

    AnIncorrectMemoryCardHasBeenInstalled = 2,

    TheMemoryCardWasRemovedFromThePrintingSystemWhileBeingRead = 3,

    ThereIsAProblemWithTheOptionalROM = 4,

    AProblemHasOccurredInThePrintingSystem = 5,

    TheCurrentInterfaceIsNotAvailable = 6,

    AProblemExistsInTheMemoryCardOrAnErrorHasOccurredDuringProcessing = 7,

    SomePrintingSystemOptionsAreNotInstalledCorrectly = 8,

    ThePrintingSystemTopCoverIsOpen = 9,

    /// <summary>
    /// TheTonerIsLow (10), TheTonerIsNearlyEmpty (84) and TonerCartridgeLow (7777970) are separate
    /// values, so matching one does not match the others.
    /// </summary>
    TheTonerIsLow = 10,

    /// <summary>
    /// There are two empty-toner messages, this one at 11 and
    /// TheTonerIsEmptyReplaceTheTonerCartridge at 39, and they compare unequal.
    /// </summary>
    TheTonerIsEmptyInstallANewTonerCartridge = 11,

    ThePrintingSystemFrontCoverIsOpen = 12,

    ThePrintingSystemFrontOrTopCoverIsOpen = 13,

    ThePrintingSystemSideCoverIsOpen = 14,

    APaperJamHasOccurredInThePrintingSystem = 15,

    TheASiDrumOrFuserHasExceededItsUsableLife = 16,

    TheDeveloperUnitIsMalfunctioning = 17,

    APaperJamHasOccurredInTheOptionalDuplexer = 18,

    ThePaperFeedUnitIsOpen = 19,

    ThereIsNoPaperInTheFeederUnit = 20,

    APaperJamHasOccurredInTheFeederUnit = 21,

    TheFeederUnitSideCoverIsOpen = 22,

    TheTopCoverOfTheSorterOrTheStackerIsOpen = 23,

    APaperJamHasOccurredInTheSorterstacker = 24,

    TheStapleCoverOfTheSorterstackerIsOpen = 25,

    TheSideCoverOfTheSorterstackerIsOpen = 26,

    TheConnectionBetweenTheSorterstackerAndThePrintingSystemHasBeenLost = 27,

    TheBulkStackerCoverIsOpen = 28,

    TheFacedownOutputTrayIsFull = 29,

    TheMPTrayIsEmpty = 30,

    ThereIsAPaperJamInTheMPTray = 31,

    TheEnvelopeFeederOrUniversalFeederIsEmpty = 32,

    ThereIsAPaperJamInTheEnvelopeFeederOrTheUniversalFeeder = 33,

    TheStackerTrayIsFull = 34,

    ThePaperCassetteIsEmpty = 35,

    /// <summary>
    /// 36 is the full-box message. 150 covers full or missing, 157 is overflow and 71 is missing
    /// alone; each is its own value.
    /// </summary>
    TheWasteTonerBoxIsFull = 36,

    /// <summary>
    /// The values 37 and 38 have no member, so those numbers cast to the type print as plain
    /// digits.
    /// </summary>
    TheTonerIsEmptyReplaceTheTonerCartridge = 39,

    /// <summary>
    /// 42 follows with 40 and 41 unnamed, and 43 is skipped likewise before 44.
    /// </summary>
    APaperJamHasOccurredInThePaperFeedUnit = 42,

    TheEnvelopeOrUniversalFeederTrayIsEmpty = 44,

    TheEnvelopeFeederIsEmpty = 45,

    APaperJamHasOccurredInTheEnvelopeFeederOrTheUniversalFeeder = 46,

    APaperJamHasOccurredInTheEnvelopeFeeder = 47,

    TheManualPaperFeedTrayIsEmpty = 48,

    APaperJamHasOccurredInTheManualPaperFeeder = 49,

    TheTopCoverToThePaperPathIsOpen = 50,

    APaperJamHasOccurredInTheOptionalPaperHandler = 51,

    TheSorterCoverIsOpen = 52,

    TheStackerCoverIsOpen = 53,

    /// <summary>
    /// 54 has no member, so this jam in the stacker is 55.
    /// </summary>
    APaperJamHasOccurredInTheStacker = 55,

    APaperJamHasOccurredInTheOptionalBulkFeeder = 56,

    TheBulkPaperFeederIsEmpty = 57,

    TheDuplexUnitCoverIsOpen = 58,

    /// <summary>
    /// The duplex unit jam is 60, and 59 has no member.
    /// </summary>
    APaperJamHasOccurredInTheDuplexUnit = 60,

    TheSorterTrayIsFull = 61,

    TheRearPanelOfTheSorterIsOpen = 62,

    APaperJamHasOccurredInThePaperSorter = 63,

    APaperJamHasOccurredInsideThePaperSorter = 64,

    PaperRemainsInTheSorterTray = 65,

    /// <summary>
    /// 66 is skipped before this rear-panel message at 67, and 69 is skipped before 70.
    /// </summary>
    TheRearPanelOfThePaperFeederIsOpen = 67,

    TheCoverOfTheBulkFeederIsOpen = 68,

    ToMaintainOptimalPrintQualityCleanThePrintingSystem = 70,

    ThereIsNoWasteTonerBoxDetectedInThePrintingSystem = 71,

    WhenTheFeedTransportUnitOfThePrintingSystemIsOpenPaperFeedingIsNotPossible = 72,

    ThePaperSizeSpecifiedByThePrinterDriverDiffersFromTheActualPaperSize = 73,

    WhenThereIsPaperInTheManualFeedTrayPaperFeedingFromTheEnvelopeFeederAndTheUniversalFeederIsNotPossible = 74,

    /// <summary>
    /// 75 is unnamed. This MP tray jam at 76 is a different value from ThereIsAPaperJamInTheMPTray
    /// at 31.
    /// </summary>
    APaperJamHasOccurredInTheMPTray = 76,

    APaperJamHasOccurred = 77,

    APaperJamHasOccurredInThePaperFeeder = 78,

    APaperJamHasOccurredInThePrintingSystemSideCover = 79,

    APaperJamHasOccurredInTheBackSidePaperPathOfThePrintingSystem = 80,

    AnErrorOccurredInTheHardDiskOfThePrintingSystem = 81,

    ThePrintingSystemsInternalUnitsNeedToBeReplacedWithTheMaintenanceKit = 82,

    CheckThePaperInTheMPTray = 83,

    TheTonerIsNearlyEmpty = 84,

    APaperJamHasOccurredInsideThePrintingSystem = 85,

    TheTonerSupplyIsEmpty = 86,

    TheDeveloperUnitInsideOfThePrintingSystemIsNotInstalledCorrectly = 87,

    /// <summary>
    /// 88 has no member. This general error at 89 differs from
    /// AProblemHasOccurredInThePrintingSystem at 5 and from PrintingSystemError at 130.
    /// </summary>
    AnErrorHasOccurredInThePrintingSystem = 89,

    TheBulkStackerOrFinisherIsNotInstalledCorrectly = 90,

    StaplesAreAlmostOut = 91,

    TheStaplerUnitInsideOfTheBulkStackerIsNotInstalledCorrectly = 92,

    TheFuserNeedsToBeReplacedSoon = 93,

    TheFuserIsNotInstalledCorrectly = 94,

    ThePrintingSystemHardDiskIsNotFormattedCorrectly = 95,

    TheFeederUnitIsNotInstalled = 96,

    TheDrumUnitIsNotInstalled = 97,

    TheOilSupplyRollIsNotInstalled = 98,

    TheChargerUnitIsNotInstalled = 99,

    /// <summary>
    /// The four colour cartridges appear in the order cyan, magenta, yellow, black in each of three
    /// blocks: missing at 100 to 103, empty at 107 to 110, and replace soon at 114 to 117.
    /// </summary>
    TheCyanTonerCartridgeIsMissing = 100,

    TheMagentaTonerCartridgeIsMissing = 101,

    TheYellowTonerCartridgeIsMissing = 102,

    TheBlackTonerCartridgeIsMissing = 103,

    TheProcessUnitLeverIsInTheOpenPosition = 104,

    ANewOilSupplyRollIsRequired = 105,

    ANewFuserIsRequired = 106,

    TheCyanTonerCartridgeIsEmpty = 107,

    TheMagentaTonerCartridgeIsEmpty = 108,

    TheYellowTonerCartridgeIsEmpty = 109,

    TheBlackTonerCartridgeIsEmpty = 110,

    TheOilSupplyRollNeedsToBeReplacedSoon = 111,

    TheTransferUnitNeedsToBeReplacedSoon = 112,

    TheDrumUnitNeedsToBeReplacedSoon = 113,

    TheCyanTonerCartridgeNeedsToBeReplacedSoon = 114,

    TheMagentaTonerCartridgeNeedsToBeReplacedSoon = 115,

    TheYellowTonerCartridgeNeedsToBeReplacedSoon = 116,

    TheBlackTonerCartridgeNeedsToBeReplacedSoon = 117,

    TheLeftSideCoverOfTheFeederIsOpen = 118,

    TheLeftSideCoverOfThePrintingSystemIsOpen = 119,

    TheFrontOrRightSideCoverOfThePrintingSystemIsOpen = 120,

    TheOutputTrayIsFull = 121,

    /// <summary>
    /// From 122 the names shorten to status words. PaperJam (128), CoverOpen (129) and TonerEmpty
    /// (127) are distinct from the longer sentences that describe the same condition.
    /// </summary>
    StackOverflow = 122,

    SizeError = 123,

    CassetteSizeError = 124,

    PaperMismatch = 125,

    PaperEmpty = 126,

    TonerEmpty = 127,

    PaperJam = 128,

    CoverOpen = 129,

    PrintingSystemError = 130,

    NoStaples = 131,

    CallForService = 132,

    MemoryOverflowHasOccurred = 133,

    /// <summary>
    /// 134 and 137 have no member; the cassette messages sit at 135 and 138.
    /// </summary>
    TheCassetteIsEmpty = 135,

    TheLargeCapacityTrayIsEmpty = 136,

    TheCassetteIsOpen = 138,

    TheLargeCapacityTrayIsOpen = 139,

    TheDuplexUnitIsOpen = 140,

    ThePaperCapacityHasBeenExceeded = 141,

    FinisherCoverOpen = 142,

    BookletStitcherCoverOpen = 143,

    FrontCoverOpen = 144,

    TheConnectionBetweenTheFinisherAndThePrintingSystemHasBeenLost = 145,

    LeftCoverOpen = 146,

    RightCoverOpen = 147,

    StapleJam = 148,

    TheSideFeederIsEmpty = 149,

    /// <summary>
    /// 151 is unnamed. The side feeder messages sit at 149, 152 and 154, and 155 is skipped before
    /// 156.
    /// </summary>
    TheWasteTonerBoxIsFullOrThereIsNoWasteTonerBoxDetectedInThePrintingSystem = 150,

    SideFeederCoverOpen = 152,

    MailboxCoverOpen = 153,

    TheSideFeederAndPrintingSystemAreNotConnected = 154,

    TonerIsBeingAdded = 156,

    WasteTonerBoxOverflow = 157,

    /// <summary>
    /// 159 has no member; numbering continues at 160.
    /// </summary>
    ScannerError = 158,

    TheKeyCounterMayNotBeConnectedProperly = 160,

    InterruptedByTheCopier = 161,

    ThePrintingSystemIsProcessing = 162,

    TheTotalCounterIsDisconnectedFromTheMachine = 163,

    TheCoverOfTheDocumentProcessorIsOpen = 164,

    TheNumberOfSheetsExceedsTheLimitationForStaple = 165,

    StapleSizeError = 166,

    ThisPaperSizeIsNotSupported = 167,

    DuplexPrintingIsNotSupportedForThisPaperSize = 168,

    ThisPaperSizeIsNotSupportedForTheFinisher = 169,

    /// <summary>
    /// 170 and 171 have no member, and numbering resumes here at 172.
    /// </summary>
    TheDuplexUnitIsNotAttachedCorrectly = 172,

    PaperWillBeFedFromTheMPTray = 173,

    TheChadBoxIsFull = 174,

    TheChadBoxIsNotInstalledCorrectly = 175,

    AnErrorHasBeenReportedWithTheChadBox = 176,

    BecauseTheFaceupTrayIsClosedThePrintJobCannotBeSentToIt = 177,

    PaperHasBeenLeftOnATray = 178,

    TheFinisherIsNotWorkingCorrectly = 179,

    InsufficientHardDiskSpaceIsPreventingTheCurrentJobFromBeingProcessed = 180,

    TheCoverOfTheFoldingUnitIsOpen = 181,

    ThereIsNoFoldingUnitDetectedInThePrintingSystem = 182,

    TheFrontOrRearCoverIsOpen = 183,

    AProblemHasOccurred = 184,

    AMemoryProblemHasOccurred = 185,

    /// <summary>
    /// The names at 186 and 199 differ only in the case of one letter, and the names at 189 and 200
    /// nearly match too. Each pair holds two distinct values.
    /// </summary>
    DuplexPrintingCannotBeSupported = 186,

    ThePaperTypesSelectedFromYourComputerDoNotMatchTheActualPaper = 187,

    SetThePaperThatYouSelectedInTheDriver = 188,

    MultipleCopiesWereNotAvailable = 189,

    /// <summary>
    /// 190 and 191 are skipped before this member at 192.
    /// </summary>
    TheEnvelopeFeederIsNotSupported = 192,

    PaperCannotBeFed = 193,

    TheBulkPaperFeederCannotFeedPaper = 194,

    TheDocumentProcessorIsOpen = 195,

    /// <summary>
    /// 196 is skipped before 197.
    /// </summary>
    AProblemHasOccurredInTheMemoryUnit = 197,

    AProblemHasOccurredWithTheUSBMemory = 198,

    DuplexPrintingCanNotBeSupported = 199,

    MultiCopiesWereNotAvailable = 200,

    /// <summary>
    /// 201 to 205 have no member, and 206 ends the first block.
    /// </summary>
    WasteTonerBoxIsAlmostFull = 206,

    /// <summary>
    /// A second block starts at 5000 and counts up by one to 5022.
    /// </summary>
    PaperJamInTheFinisher = 5000,

    PaperJamInsideCover = 5001,

    AddPaper = 5002,

    /// <summary>
    /// TimeForMaintanceCassete1 to 7 take 5003 to 5009, so cassette n is 5002 plus n;
    /// TimeForMaintance without a number is 5010.
    /// </summary>
    TimeForMaintanceCassete1 = 5003,

    TimeForMaintanceCassete2 = 5004,

    TimeForMaintanceCassete3 = 5005,

    TimeForMaintanceCassete4 = 5006,

    TimeForMaintanceCassete5 = 5007,

    TimeForMaintanceCassete6 = 5008,

    TimeForMaintanceCassete7 = 5009,

    TimeForMaintance = 5010,

    NonGenuineTonerInstalled = 5011,

    CassetteNumberIsEmpty = 5012,

    CoverNumberIsOpen = 5013,

    PaperJamInCoverNumber = 5014,

    PaperJamInCassetteNumber = 5015,

    PaperJamInTheDP = 5016,

    PowerSaverMode = 5017,

    /// <summary>
    /// The unknown-cartridge messages run black, cyan, magenta, yellow from 5018 to 5021. This is
    /// not the cyan-first order used from 100 to 117.
    /// </summary>
    UnknownBlackTonerCartridgeInstalled = 5018,

    UnknownCyanTonerCartridgeInstalled = 5019,

    UnknownMagentaTonerCartridgeInstalled = 5020,

    UnknownYellowTonerCartridgeInstalled = 5021,

    TonerLevelReachedCriticalValue = 5022,

    #region OBROVIK use only
    /// <summary>
    /// These three values, 999997 to 999999, sit apart from both device message blocks.
    /// </summary>
    DeviceIsOffline = 999997,

    DeviceNotConnected = 999998,

    AlertIsUnknown = 999999,

    /// <summary>
    /// 7777777 begins the last block. Dev00000007 reuses this value, so the two names compare equal
    /// and ToString may print either one.
    /// </summary>
    DevicePhantomMark = 7777777,
    // Members the callers use.
    A0_1 = 7777778,
    A0_10 = 7777779,
    A0_11 = 7777780,
    A0_12 = 7777781,
    A0_13 = 7777782,
    A0_14 = 7777783,
    A0_15 = 7777784,
    A0_16 = 7777785,
    A0_17 = 7777786,
    A0_18 = 7777787,
    A0_19 = 7777788,
    A0_2 = 7777789,
    A0_20 = 7777790,
    A0_21 = 7777791,
    A0_22 = 7777792,
    A0_23 = 7777793,
    A0_24 = 7777794,
    A0_25 = 7777795,
    A0_26 = 7777796,
    A0_27 = 7777797,
    A0_28 = 7777798,
    A0_2A = 7777799,
    A0_3 = 7777800,
    A0_4 = 7777801,
    A0_5 = 7777802,
    A0_6 = 7777803,
    A0_7 = 7777804,
    A0_8 = 7777805,
    A0_9 = 7777806,
    /// <summary>
    /// A0 without a suffix comes after all its suffixed forms, at 7777807.
    /// </summary>
    A0 = 7777807,
    A1_1 = 7777808,
    A1_2 = 7777809,
    A1_3 = 7777810,
    A1_4 = 7777811,
    A1_5 = 7777812,
    A1_6 = 7777813,
    A1 = 7777814,
    A10_1 = 7777815,
    A10_10 = 7777816,
    A10_11 = 7777817,
    A10_2 = 7777818,
    A10_5 = 7777819,
    A10_6 = 7777820,
    A10_7 = 7777821,
    A10_8 = 7777822,
    A10_9 = 7777823,
    A10 = 7777824,
    A15 = 7777825,
    A20_1 = 7777826,
    A20_2 = 7777827,
    A20_4 = 7777828,
    A20_5 = 7777829,
    A20_6 = 7777830,
    A20_7 = 7777831,
    A20_8 = 7777832,
    A25 = 7777833,
    A30 = 7777834,
    A33 = 7777835,
    A40_1 = 7777836,
    A40_2 = 7777837,
    A40_3 = 7777838,
    A40_4 = 7777839,
    A40_5 = 7777840,
    A40 = 7777841,
    A44_1 = 7777842,
    A44_2 = 7777843,
    A44_3 = 7777844,
    A44_4 = 7777845,
    A44_5 = 7777846,
    A44_6 = 7777847,
    A44 = 7777848,
    A45 = 7777849,
    A51HPC = 7777850,
    A60_1 = 7777851,
    A60 = 7777852,
    /// <summary>
    /// The digits in these names are not their values: Alert5002 is 7777875, while
    /// (DecodedAlert)5002 is AddPaper.
    /// </summary>
    Alert0 = 7777853,
    Alert100 = 7777854,
    Alert101 = 7777855,
    Alert102 = 7777856,
    Alert103 = 7777857,
    Alert107 = 7777858,
    Alert108 = 7777859,
    Alert109 = 7777860,
    Alert110 = 7777861,
    Alert114 = 7777862,
    Alert115 = 7777863,
    Alert116 = 7777864,
    Alert117 = 7777865,
    Alert121 = 7777866,
    Alert123 = 7777867,
    Alert127 = 7777868,
    Alert13 = 7777869,
    Alert138 = 7777870,
    Alert206 = 7777871,
    Alert30 = 7777872,
    Alert36 = 7777873,
    Alert5 = 7777874,
    Alert5002 = 7777875,
    Alert5003 = 7777876,
    Alert5004 = 7777877,
    Alert5005 = 7777878,
    Alert5006 = 7777879,
    Alert5007 = 7777880,
    Alert5008 = 7777881,
    Alert5009 = 7777882,
    Alert5010 = 7777883,
    Alert5012 = 7777884,
    Alert5013 = 7777885,
    Alert71 = 7777886,
    Alert83 = 7777887,
    Alert84 = 7777888,
    Alert89 = 7777889,
    BandIsTooWide = 7777890,
    BinIsFallingOff = 7777891,
    BinIsFallingOff2 = 7777892,
    /// <summary>
    /// BinIsFull is 7777893, the value that WasteTonerFull reuses near the end.
    /// </summary>
    BinIsFull = 7777893,
    BinIsNearlyFull = 7777894,
    BinRemoved = 7777895,
    BlackToner80Controlled = 7777896,
    BlackTonerEmpty = 7777897,
    BlackTonerToEmpty = 7777898,
    BookletDoesNotFitAvailableAreas = 7777899,
    BookletOutOfThicknessDeviceCoverOpen = 7777900,
    CoverJamAlarm = 7777901,
    CoverOpenAlarm = 7777902,
    CyanToner80Controlled = 7777903,
    CyanTonerEmpty = 7777904,
    CyanTonerToEmpty = 7777905,
    DetailWasteInkCanisterUnset = 7777906,
    DeviceStatusAdminOffline = 7777907,
    DeviceStatusAdminOnline = 7777908,
    DocumentProcessorJamAlarm = 7777909,
    EnvelopeSizeNotSupported = 7777910,
    FinisherJamAlarm = 7777911,
    FlashError = 7777912,
    FlashRomWriteError = 7777913,
    FrontCoverJamAlarm = 7777914,
    IdleStandby = 7777915,
    InputMediaTrayMissingAlarm = 7777916,
    InsufficientBandMemory = 7777917,
    InsufficientDeviceMemory = 7777918,
    InsufficientImageMemory = 7777919,
    InsufficientJobMemory = 7777920,
    InsufficientPageMemory = 7777921,
    InsufficientRasterMemory = 7777922,
    InsufficientResourceStoreMemory = 7777923,
    InternalJamAlarm = 7777924,
    LargeFeederNeedsMediaTraining = 7777925,
    LoadOpcCassette1 = 7777926,
    LoadOpcCassette2 = 7777927,
    LoadOpcCassette3 = 7777928,
    LoadOpcCassette4 = 7777929,
    LoadOpcCassette5 = 7777930,
    LoadOpcCassette6 = 7777931,
    LoadOpcCassette7 = 7777932,
    LoadPaperAlarm = 7777933,
    LoadTonerCartridgeBlackAlarm = 7777934,
    LoadTonerCartridgeCyanAlarm = 7777935,
    LoadTonerCartridgeMagentaAlarm = 7777936,
    LoadTonerCartridgeYellowAlarm = 7777937,
    LoadTransferManufacturingAlarm = 7777938,
    LoadWasteTonerBottle = 7777939,
    LoadWasteTonerBoxAlarm = 7777940,
    MagentaToner80Controlled = 7777941,
    MagentaTonerEmpty = 7777942,
    MagentaTonerToEmpty = 7777943,
    ManualInputNeedsLoadingAlarm = 7777944,
    MaximumDuplexingPrints = 7777945,
    MediaJamAlert = 7777946,
    MediaPathCannotFeedMedia = 7777947,
    MediaSupplyEmptyAlarm = 7777948,
    MediaTrainingSupplyWithMaterialAlarm = 7777949,
    MediaTranSupplyBackupDontWorkAlarm = 7777950,
    MPTrayPaperJamAlarm = 7777951,
    /// <summary>
    /// None is 7777952. A default-initialised value is 0, which is not None.
    /// </summary>
    None = 7777952,
    /// <summary>
    /// NotDecoded, OutOfRange, Undefined (7777976) and Unknown (7777977) are each distinct from
    /// AlertIsUnknown at 999999.
    /// </summary>
    NotDecoded = 7777953,
    OutOfRange = 7777954,
    /// <summary>
    /// PhantomMark (7777955) is a different value from DevicePhantomMark (7777777).
    /// </summary>
    PhantomMark = 7777955,
    Post = 7777956,
    PrepareToReplaceWasteTonerPackAlarm = 7777957,
    PrintingError = 7777958,
    PSEngineerCallServicemanIsRequired = 7777959,
    Ready = 7777960,
    RemovePaperStackerAlarm = 7777961,
    RemovePaperTrayTraining = 7777962,
    ReplaceWasteTonerPackAlarm = 7777963,
    ServiceCallReplaceablePowerOut = 7777964,
    StartingUpFuserTemperatureAlarm = 7777965,
    TonerCartridgeBlackIsEmpty = 7777966,
    TonerCartridgeBlackIsMissing = 7777967,
    TonerCartridgeCyanIsEmpty = 7777968,
    TonerCartridgeCyanIsMissing = 7777969,
    TonerCartridgeLow = 7777970,
    TonerCartridgeMagentaIsEmpty = 7777971,
    TonerCartridgeMagentaIsMissing = 7777972,
    TonerCartridgeYellowIsEmpty = 7777973,
    TonerCartridgeYellowIsMissing = 7777974,
    TopCoverOpenAlarm = 7777975,
    Undefined = 7777976,
    Unknown = 7777977,
    YellowToner80Controlled = 7777978,
    YellowTonerEmpty = 7777979,
    YellowTonerToEmpty = 7777980,
    /// <summary>
    /// StandByTime and HardwareError1 continue the count after the alphabetical run, at 7777981 and
    /// 7777982.
    /// </summary>
    StandByTime = 7777981,
    HardwareError1 = 7777982,
    // Members the first-commit tests name.
    Remove_Job = 7777983,
    Remove_Job_Box_Required = 7777984,
    Change_Paper = 7777985,
    Dev00000007 = DevicePhantomMark, // the empty-alert code 7777777 under the tests' name
    Load_Tray_4_With_XXXX_In_Mailbox_is_required = 7777986,
    Low_Ambient_Humidity = 7777987,
    WasteTonerFull = BinIsFull // the waste toner bin alert under the tests' name
    #endregion OBROVIK use only
}
