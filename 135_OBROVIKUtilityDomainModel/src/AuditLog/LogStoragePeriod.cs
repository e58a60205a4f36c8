namespace OBROVIK.Utility.DomainModel.AuditLog
{
    /// <summary>
    /// LogStoragePeriod values used across the services and workers.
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
