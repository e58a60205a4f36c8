namespace VELRITIX.Worker.DeviceSettings
{
    /// <summary>
    /// Grid columns that are no device property of their own; the ids are those the e-mail report
    /// grid extractor fills.
    /// </summary>
    public enum DeviceSettingsGridColumnId
    {
        ReportEmailAddPaper = 10000008,
        ReportEmailLowToner = 10000009,
        ReportEmailAddToner = 10000010,
        ReportEmailCoverOpen = 10000011,
        ReportEmailPaperJam = 10000012,
        ReportEmailAllOtherErrors = 10000013,
        ReportEmailAlmostFullWasteTonerBox = 10000014,
        ReportEmailFullWasteTonerBox = 10000015,
    }
}
