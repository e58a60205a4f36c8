namespace OBROVIK.Utility.DomainModel.Maintenance
{
    /// <summary>
    /// MaintenanceLevel values used across the services and workers.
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
