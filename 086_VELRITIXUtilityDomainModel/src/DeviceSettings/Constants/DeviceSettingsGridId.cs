namespace VELRITIX.Utility.DomainModel.DeviceSettings.Constants
{
    /// <summary>
    /// Ids of the grid (table) settings. They share the integer key space of DeviceSettingsValues
    /// with the property ids, so they start at 10000100, clear of the property ids and of the
    /// unnamed grid ids (900000-900002, 10000002-10000018) the extractors cast. No stored data fixes
    /// the numbers; they were chosen in sequence.
    /// </summary>
    public enum DeviceSettingsGridId
    {
        Undefined = 0,
        InputMediaTypeGrid = 10000100,
        InputPaperSizeWithCassettesGrid = 10000101,
        PrintQuality = 10000102,
        GM_MEDIA_TYPE = 10000103,
        GM_MEDIA_INPUT = 10000104,
        GM_USER_PAPER_SIZES = 10000105,
        GM_MAIN_USER_PAPER_SIZES = 10000106,
        GM_WEEKLY_TIMER_SETTING = 10000107,
        GM_SEARCH_SETTING = 10000108,
        GM_EXTERNALADDRESS_BOOK = 10000109,
        GM_EXTERNALADDRESS2_BOOK = 10000110,
        GM_INPUT_PAPER_SIZE_WITH_CASSETTES = 10000111,
        EmailReport = 10000112,
        WeeklyTimer = 10000113,
        MediaTypesWeightDuplex = 10000114,
        TrayGrouping = 10000115,
        CassettesPaperConfirmation = 10000116,
        MediaInput = 10000117,
        MediaType = 10000118,
        ScheduleDeactivatedMode = 10000119,
        ExternalAddressBook = 10000120,
        ExternalAddressBookFax = 10000121,
        SearchSettings = 10000122,
        CustomPaperSize = 10000123,
        CustomOriginalSize = 10000124,
        InputPaperSizeWithCassettes = 10000125,
        FaxServerExternalAddressBook = 10000126,
        AdditionalExternalAddressBook = 10000127,
        EnergySavingTimer = 10000128,
        ReportEmailSetting = 10000129,
        InputPaperSize = 10000130,
        MediaWeight = 10000131,
        InputPaperMargin = 10000132,
        OutputPaperAdjustment = 10000133,
        InputPaperSetting = 10000134,
        AgingTemplate = 10000135,
        AddPaperNotification = 10000136,
        LowTonerNotification = 10000137,
        AddTonerNotification = 10000138,
        CoverOpenNotification = 10000139,
        PaperJamNotification = 10000140,
        AllOtherErrorsNotification = 10000141,
        AlmostFullWasteTonerBoxNotification = 10000142,
        FullWasteTonerBoxNotification = 10000143,
        InputMediaTypeSettings = 10000144,
        PaperSizeCustomSettings = 10000145,
        PaperSizeOriginalSettings = 10000146,
        WeeklyTimerSettings = 10000147,
        ExternalAddressBooks = 10000148,
        FaxServerExternalAddressBooks = 10000149,
        MediaTypeSettings = 10000150,
        ExternalSearchSettings = 10000151
    }
}
