namespace OBROVIK.DataAccess.Data.Common.Model
{
    /// <summary>
    /// System level Quartz jobs; at most one job of each type is registered. Stored by number.
    /// </summary>
    public enum SystemLevelQuartzJobType
    {
        AuditLog = 0,
        AuditClearQuartzJob = 1,
        WeeklyAuditLogEmail = 2,
        DataCleanupScheduler = 3,
        SystemLevelRuleJob = 4,
        DailyMaintenance = 5,
        ThreeDayIntervalMaintenance = 6,
        WeeklyMaintenance = 7,
        BiweeklyMaintenance = 8,
        MonthlyMaintenance = 9,
        TenSecond = 10
    }
}
