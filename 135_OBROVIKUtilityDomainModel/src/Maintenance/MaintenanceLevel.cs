namespace OBROVIK.Utility.DomainModel.Maintenance
{
    /// <summary>
    /// How often system maintenance runs. The scheduler (part 114) runs every value of the enum and
    /// maps each to a job, so only the five mapped levels have values of their own. The event
    /// handlers of the other parts name the level they act on VeryHigh, NoService, Restart or L1:
    /// those names are the daily maintenance.
    /// </summary>
    public enum MaintenanceLevel
    {
        Monthly,
        Biweekly,
        Weekly,
        ThreeDayInterval,
        Daily,
        VeryHigh = Daily,
        NoService = Daily,
        Restart = Daily,
        L1 = Daily,
    }
}
