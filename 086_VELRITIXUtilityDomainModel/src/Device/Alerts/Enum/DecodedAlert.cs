namespace VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

public enum DecodedAlert
{
    /// <summary>
    /// The numbers are explicit and have gaps (37, 38, 40 and others are absent), so a cast from an
    /// unlisted number yields an unnamed value.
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

    TheTonerIsLow = 10,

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

    TheWasteTonerBoxIsFull = 36,

    TheTonerIsEmptyReplaceTheTonerCartridge = 39,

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

    APaperJamHasOccurredInTheStacker = 55,

    APaperJamHasOccurredInTheOptionalBulkFeeder = 56,

    TheBulkPaperFeederIsEmpty = 57,

    TheDuplexUnitCoverIsOpen = 58,

    APaperJamHasOccurredInTheDuplexUnit = 60,

    TheSorterTrayIsFull = 61,

    TheRearPanelOfTheSorterIsOpen = 62,

    APaperJamHasOccurredInThePaperSorter = 63,

    APaperJamHasOccurredInsideThePaperSorter = 64,

    PaperRemainsInTheSorterTray = 65,

    TheRearPanelOfThePaperFeederIsOpen = 67,

    TheCoverOfTheBulkFeederIsOpen = 68,

    ToMaintainOptimalPrintQualityCleanThePrintingSystem = 70,

    ThereIsNoWasteTonerBoxDetectedInThePrintingSystem = 71,

    WhenTheFeedTransportUnitOfThePrintingSystemIsOpenPaperFeedingIsNotPossible = 72,

    ThePaperSizeSpecifiedByThePrinterDriverDiffersFromTheActualPaperSize = 73,

    WhenThereIsPaperInTheManualFeedTrayPaperFeedingFromTheEnvelopeFeederAndTheUniversalFeederIsNotPossible = 74,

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

    TheWasteTonerBoxIsFullOrThereIsNoWasteTonerBoxDetectedInThePrintingSystem = 150,

    SideFeederCoverOpen = 152,

    MailboxCoverOpen = 153,

    TheSideFeederAndPrintingSystemAreNotConnected = 154,

    TonerIsBeingAdded = 156,

    WasteTonerBoxOverflow = 157,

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

    DuplexPrintingCannotBeSupported = 186,

    ThePaperTypesSelectedFromYourComputerDoNotMatchTheActualPaper = 187,

    SetThePaperThatYouSelectedInTheDriver = 188,

    MultipleCopiesWereNotAvailable = 189,

    TheEnvelopeFeederIsNotSupported = 192,

    PaperCannotBeFed = 193,

    TheBulkPaperFeederCannotFeedPaper = 194,

    TheDocumentProcessorIsOpen = 195,

    AProblemHasOccurredInTheMemoryUnit = 197,

    AProblemHasOccurredWithTheUSBMemory = 198,

    DuplexPrintingCanNotBeSupported = 199,

    MultiCopiesWereNotAvailable = 200,

    WasteTonerBoxIsAlmostFull = 206,

    /// <summary>
    /// Codes from 5000 up form a separate block, apart from the 0 to 206 range.
    /// </summary>
    PaperJamInTheFinisher = 5000,

    PaperJamInsideCover = 5001,

    AddPaper = 5002,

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

    UnknownBlackTonerCartridgeInstalled = 5018,

    UnknownCyanTonerCartridgeInstalled = 5019,

    UnknownMagentaTonerCartridgeInstalled = 5020,

    UnknownYellowTonerCartridgeInstalled = 5021,

    TonerLevelReachedCriticalValue = 5022,

    #region OBROVIK use only
    /// <summary>
    /// These high values stay apart from every device-reported code above.
    /// </summary>
    DeviceIsOffline = 999997,

    DeviceNotConnected = 999998,

    AlertIsUnknown = 999999,

    /// <summary>
    /// 7777777 lies outside both the 999997 to 999999 block and every device code.
    /// </summary>
    DevicePhantomMark = 7777777,
    #endregion OBROVIK use only
}
