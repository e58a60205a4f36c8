/*
 * Names the kinds of task the task manager runs, as an enum whose members take their values by
 * position starting at Configuration = 0.
 */
namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// Kinds of task the task manager runs.
    /// </summary>
    public enum TaskType
    {
        /// <summary>
        /// Configuration is 0 and so is the value of any unset TaskType; adding a member anywhere
        /// but the end shifts the numbers after it, Automatic being 30 now.
        /// </summary>
        Configuration,
        Operation,
        RegisterDevices,
        Device,
        ReportScheduler,
        EventTrigger,
        Expert,
        Task,
        ModifyMessageBoardType,
        OneTimeExecution,
        Manual,
        Persistent,
        MassOperationOnDevices,
        OperationalServices,
        Scheduled,
        Generic,
        RefreshMessageBoard,
        PostGWlogs,
        SingleTask,
        EditDeviceSettingsTask,
        DocumentBox,
        Policy,
        Restart,
        BodyDownload,
        IMPORT_MINEZO,
        Polling,
        DataCleanupTask,
        OneTime,
        Immediate,
        NotificationTask,
        Automatic,
    }
}
