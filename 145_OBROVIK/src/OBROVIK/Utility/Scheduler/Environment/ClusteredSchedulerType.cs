namespace OBROVIK.Utility.Scheduler.Environment
{
    /// <summary>
    /// The schedulers jobs run in; jobs of one scheduler share its threads.
    /// </summary>
    public enum ClusteredSchedulerType
    {
        None,
        QuartzJob,
        Tasks,
        DeviceClusteredScheduler,
        Discovery,
        DataCleanup,
        Maintenance,
        MSS,
        ScepSchedulerTaskHandler
    }
}
