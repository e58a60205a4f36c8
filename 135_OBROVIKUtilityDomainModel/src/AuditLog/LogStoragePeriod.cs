namespace OBROVIK.Utility.DomainModel.AuditLog
{
    /// <summary>
    /// How long audit log entries are kept.
    /// </summary>
    public enum LogStoragePeriod
    {
        Week,
        TwoMonths,
        DataAtAllTimes,
        ForeverStore,
        Month,
        SixMonths,
        Quarter,
        Year,
        Disable,
        // The data cleaner's (052, 063) names for the same periods.
        Retain30Days = Month,
        OneWeek = Week,
        OneMonth = Month,
        ThreeMonths = Quarter,
        OneYear = Year,
    }
}
