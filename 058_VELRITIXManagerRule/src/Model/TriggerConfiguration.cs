/*
 * Holds a fixed table that maps each trigger event type to the tracked device properties tied to
 * it, and computes a flag value covering every defined device alert. The table is built in a field
 * initializer, so each instance gets its own dictionary. DevicePropertyOnEventType hands out that
 * same dictionary object rather than a copy, so a caller that changes it changes what later
 * readers of this instance see. Three event types map to empty lists, so looking them up succeeds
 * but yields no properties.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking;

namespace VELRITIX.Manager.Rule.Model
{
    /// <summary>
    /// Class representing configuration for this Printer Plug-in
    /// </summary>
    public class TriggerConfiguration
    {
        /// <summary>
        /// Maps a tracked device trigger event to a tracked device property each mapping representing a particular device state change
        /// being tracked by this device plug-in.
        /// </summary>
        public Dictionary<TriggerEventType, IList<TrackedProperty>> DevicePropertyOnEventType => _devicePropertyOnEventType;

        /// <summary>
        /// Maps a tracked device trigger event to a tracked device property each mapping representing a particular device state change
        /// being tracked by this device plug-in.
        /// </summary>
        private Dictionary<TriggerEventType, IList<TrackedProperty>> _devicePropertyOnEventType = new Dictionary<TriggerEventType, IList<TrackedProperty>>
        {
            { TriggerEventType.Device_State_Is_Changed_To_Toner_Low, new List<TrackedProperty>() },
            { TriggerEventType.Device_Status_Is_Changed, new List<TrackedProperty>
                { TrackedProperty.Status, TrackedProperty.DeviceStatus, TrackedProperty.InputTrayStatus, TrackedProperty.OutputTrayStatus, 
                    TrackedProperty.UpperToplStatus, TrackedProperty.LowerTrayStatus, TrackedProperty.MultipleFeedTrayStatus, TrackedProperty.MPTrayStatus} },
            { TriggerEventType.Device_is_changed_to_Offline_State, new List<TrackedProperty>
                { TrackedProperty.DeviceCommunicationState,TrackedProperty.ConnectionStatus, TrackedProperty.ServiceCallStatus, TrackedProperty.DoorOpenStatus, TrackedProperty.JammedStatus, TrackedProperty.LowTonerStatus,  TrackedProperty.PowerStatus } },
            { TriggerEventType.Device_Is_Changed_To_Low_Paper, new List<TrackedProperty>() },
            { TriggerEventType.Device_is_changed_to_No_Paper, new List<TrackedProperty>() },
            { TriggerEventType.Device_Is_Changed_To_Print_Job_Completed,new List<TrackedProperty>()
                { TrackedProperty.PrintJobId, TrackedProperty.PrintJobName, TrackedProperty.PrintJobOwner, TrackedProperty.PrintJobType,
                    TrackedProperty.PrintJobPages, TrackedProperty.PrintJobStartTime, TrackedProperty.PrintJobEndTime } },
            { TriggerEventType.Device_Is_Changed_To_Print_Error_State_Due_To_SQL_Error,new List<TrackedProperty>(){TrackedProperty.PrintJobStatus }},
            { TriggerEventType.Device_State_Is_Changed_To_Toner_Empty,new List<TrackedProperty>(){TrackedProperty.TonerEmptyStatus } },
            { TriggerEventType.ADF_is_Empty,new List<TrackedProperty>(){TrackedProperty.AdfStatus} },
            { TriggerEventType.DefaultOutputTray_is_full,new List<TrackedProperty>(){  TrackedProperty.OutputTrayFullStatus, TrackedProperty.OutputTrayContainerStatus, TrackedProperty.OutputTrayPaperSetStatus, TrackedProperty.OutputTrayCapacity, TrackedProperty.OutputTrayPaperLevel, TrackedProperty.ErrorCode, TrackedProperty.ErrorDetailCode , TrackedProperty.WarningCode, TrackedProperty.WarningDetailCode } },
            { TriggerEventType.Device_State_Is_Changed_To_Low_Toner,new List<TrackedProperty>(){TrackedProperty.TonerRemainingLevel} },
            { TriggerEventType.Device_Status_Is_Unknown,new List<TrackedProperty>(){TrackedProperty.UnknownStatus} },
            { TriggerEventType.DefaultOutputTray_is_not_full,new List<TrackedProperty>(){TrackedProperty.DefaultOutputTrayStatus, TrackedProperty.DefaultOutputTrayPaperLevel} },
        };

        /// <summary>
        /// Gets a bit mask value representing all the device alerts supported by this plug-in.
        /// </summary>
        public TrackedDeviceAlert AllSupprtedAlerts
        {
            get
            {
                // Starts from zero, the empty flag set, so an enum with no members, or with only a
                // zero member, yields 0.
                TrackedDeviceAlert supportedDeviceAlerts = 0;
                // Enum.GetValues returns an untyped Array of boxed values, which is why each
                // element is cast back to TrackedDeviceAlert below.
                var values = Enum.GetValues(typeof(TrackedDeviceAlert));
                foreach (var value in values)
                {
                    // Bitwise OR gathers the bits of every defined value. For example, values 1, 2
                    // and 4 give 1|2|4 = 7, and a combined member such as 3 adds no new bits, so
                    // neither order nor overlapping members change the result.
                    supportedDeviceAlerts |= (TrackedDeviceAlert)value;
                }
                // The mask is recomputed on every read; nothing is cached between calls.
                return supportedDeviceAlerts;
            }
        }
    }
}
