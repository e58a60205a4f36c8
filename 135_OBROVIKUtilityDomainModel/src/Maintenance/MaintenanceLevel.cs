namespace OBROVIK.Utility.DomainModel.Maintenance
{
    /// <summary>
    /// How often system maintenance runs.
    /// </summary>
    public enum MaintenanceLevel
    {
        Monthly,
        Biweekly,
        Weekly,
        ThreeDayInterval,
        Daily,
        VeryHigh,
        NoService,
        Restart,
        L1,
    }
}
