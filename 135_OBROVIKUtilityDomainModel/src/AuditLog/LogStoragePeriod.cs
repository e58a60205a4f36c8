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
        Retain30Days,
        OneWeek,
        OneMonth,
        ThreeMonths,
        OneYear,
    }
}
