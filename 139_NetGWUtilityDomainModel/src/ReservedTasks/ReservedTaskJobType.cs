namespace NetGW.Utility.DomainModel.ReservedTasks
{
    /// <summary>
    /// The gateway job scheduled for a reserved task: the preprint sync or the upgrade sync. No
    /// stored data fixes the numbers; they were chosen in sequence.
    /// </summary>
    public enum ReservedTaskJobType
    {
        SyncPreprint = 1,
        SyncUpgrade = 2
    }
}
