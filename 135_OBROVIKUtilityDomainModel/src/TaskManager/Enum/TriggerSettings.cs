namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// When a trigger fires for its event.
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
