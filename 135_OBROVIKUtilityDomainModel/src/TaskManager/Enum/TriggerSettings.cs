namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// TriggerSettings values used across the services and workers.
    /// </summary>
    public enum TriggerSettings
    {
        EnterPlaceholder,
        Everytime,
        Allways,
        Unresolved,
        WaitTime,
        AfterXtimesDay,
        AfterYhoursDay,
        OnlyIfValueIs,
        Device,
        onlyAfter,
        Once,
        Times,
        Triggered,
        OnlyOnce,
        MultipleTimes,
    }
}
