/*
 * Names the events that can fire a triggered task or a notification; TriggerDefinition and
 * TaskListResult both hold one, and the values run by position from AlertSeverity = 0 to
 * TonerChange = 38.
 */
namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// Events that trigger a triggered task or a notification.
    /// </summary>
    public enum TriggerEventType
    {
        /// <summary>
        /// Being 0, AlertSeverity is also what any unset TriggerEventType reads as, even on a task
        /// without a trigger.
        /// </summary>
        AlertSeverity,
        DeviceAlert,
        Alert,
        Device,
        PropertyComparison,
        PositiveValue,
        AccountCounterLimit,
        TonerLevelPrediction,
        DeviceErrorState,
        ConsumablesStatusPrediction,
        /// <summary>
        /// Each spelling is a separate value: this member is 10 while
        /// Device_State_Is_Changed_To_Low_Toner is 20, so matching on one never matches the other.
        /// </summary>
        Device_State_Is_Changed_To_Toner_Low,
        Device_Status_Is_Changed,
        Device_is_changed_to_Offline_State,
        Device_Is_Changed_To_Low_Paper,
        Device_is_changed_to_No_Paper,
        Device_Is_Changed_To_Print_Job_Completed,
        Device_Is_Changed_To_Print_Error_State_Due_To_SQL_Error,
        Device_State_Is_Changed_To_Toner_Empty,
        ADF_is_Empty,
        DefaultOutputTray_is_full,
        Device_State_Is_Changed_To_Low_Toner,
        Device_Status_Is_Unknown,
        DefaultOutputTray_is_not_full,
        EverytimeItChanges,
        OnJobAdded,
        onceDaily,
        NewAlert,
        DevicePropertyDifferentFrom,
        AlertSeverityV4,
        AlertV4,
        BlackCounterLimit,
        DeviceFirmware,
        TonerLevelLimit,
        PropertyChanges,
        DeviceAlertGone,
        DeviceErrorStateGone,
        CounterChange,
        FirmwareChange,
        TonerChange,
    }
}
