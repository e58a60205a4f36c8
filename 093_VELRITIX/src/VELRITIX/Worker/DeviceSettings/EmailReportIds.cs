namespace VELRITIX.Worker.DeviceSettings
{
    /// <summary>
    /// Columns of the e-mail report grid; the ids are those the e-mail report grid extractor
    /// fills.
    /// </summary>
    public static class EmailReportIds
    {
        public const int RecipientEmailAddress = 31300;
        public const int ReportSubject = 31301;
        public const int ReportEmailTime = 31303;
    }
}
