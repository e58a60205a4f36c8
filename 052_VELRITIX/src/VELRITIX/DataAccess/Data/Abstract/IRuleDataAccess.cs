using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking;
using VELRITIX.DataAccess.Data.Rule.Model;

namespace VELRITIX.DataAccess.Data.Abstract
{
    /// <summary>
    /// Represents a set of methods to interact with RuleData
    /// </summary>
    public interface IRuleDataAccess
    {
        /// <summary>
        /// Records one change of a tracked property on a device, storing the new values together
        /// with the given timestamp.
        /// </summary>
        int TrackPropertyChangedEventData(TrackedProperty devicePropertyName, string deviceId, string values, long timeStamp);

        /// <summary>
        /// Gets the tracked events for the property and device from the past day. The event
        /// tracking id is passed alongside to narrow the lookup.
        /// </summary>
        List<EventTrackingInfo> GetPastOneDayEvents(TrackedProperty devicePropertyId, string deviceId, int eventTackingId);

        /// <summary>
        /// Stores alert details for an existing tracked event, identified by its event tracking id,
        /// using the given alert flag.
        /// </summary>
        int CreateAlertDetails(int eventTrackingId, int alertFlag);

        /// <summary>
        /// Gets trigger settings for property-changed event
        /// </summary>
        /// <param name="devicePropertyId">current changed property</param>
        /// <param name="deviceId">device at which property has been changed</param>
        /// <param name="viewIds">Ids of device views</param>
        /// <returns>trigger setting data</returns>
        List<TriggerSettingData> GetTriggerSettingForPropertyChangedEvent(int devicePropertyId, string deviceId, IEnumerable<int> viewIds);

        /// <summary>
        /// Updates the occurrence counter kept for a trigger task on one device.
        /// </summary>
        int UpdateOccurenceCount(int taskId, string deviceId, int counter);

        /// <summary>
        /// Gets the trigger tasks that are still unresolved.
        /// </summary>
        List<UnresolvedTriggerTasks> GetUnresolvedTriggerTasks();

        /// <summary>
        /// Gets the current alerts for each target in the array.
        /// </summary>
        List<DeviceAlerts> GetDeviceCurrentAlerts(string[] targets);

        /// <summary>
        /// Gets when the target alert happened for the task and device, looking back over the given
        /// time span.
        /// </summary>
        DeviceAlerts GetTimeWhenAlertHanppened(int taskId, string deviceId, TrackedDeviceAlert targetAlert, TimeSpan timeSpan);

        /// <summary>
        /// Stores a notification record linking the task, the device and the tracked alert.
        /// </summary>
        void AddAlertNotification(int taskId, string deviceId, TrackedDeviceAlert targetAlert);

        /// <summary>
        /// Gets all stored alert notifications.
        /// </summary>
        List<DeviceAlerts> GetAlertNotifications();

        /// <summary>
        /// Removes every alert notification for one device. The overload below narrows this to
        /// resolved alerts only.
        /// </summary>
        void RemoveAlertNotifications(string deviceId);

        /// <summary>
        /// Removes only the device's notifications for the alerts listed as resolved.
        /// </summary>
        void RemoveAlertNotifications(string deviceId, TrackedDeviceAlert[] alertsResolved);

        /// <summary>
        /// Removes alert notifications with no device filter, unlike the two overloads above.
        /// </summary>
        void RemoveAlertNotifications();
    }
}
