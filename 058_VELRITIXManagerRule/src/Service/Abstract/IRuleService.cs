/*
 * Contract for the rule service that the controller and event handlers call. It records tracked
 * property changes and dispatches property and account-counter change events to a given handler.
 * It also reads past-day events and trigger settings, creates alert details and checks unresolved
 * alerts. Finally it lists trackable properties grouped by trigger event type.
 */
using VELRITIX.DataAccess.Data.Rule.Model;
using VELRITIX.Manager.Rule.EventHandler.PropertyChangedEventHandlers;
using OBROVIK.Utility.DomainModel.Polling;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.PollingEvent;
using System.Collections.Generic;
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Manager.Rule.Service.Abstract
{
    public interface IRuleService
    {
        int TrackPropertyChangedEventData(TrackedProperty devicePropertyName, string deviceId, string values, long timeStamp);
        void NotifyPropertyChangeEvent(PropertyChangedInfo model, PropertyChangedEventHandler handler, string deviceId);

        /// <summary>
        /// The four counter sequences are parallel: entry i of each describes the same counter of
        /// one account, as the controller builds them.
        /// </summary>
        void NotifyAccountCounterPropertyChangedEvent(PropertyChangedInfo model, AccountCounterChangedEventHandler handler, string deviceId, string accountId, string accountName,
                                                      IEnumerable<string> accountCounterNames, IEnumerable<string> accountCounterValues, IEnumerable<string> accountCounterLimits,
                                                      IEnumerable<string> accountCounterStatus);

        List<EventTrackingInfo> GetPastOneDayEvents(TrackedProperty devicePropertyId, string deviceId, int eventTackingId);
        int CreateAlertDetails(int eventTrackingId, int alertFlag);
        List<TriggerSettingData> GetTriggerSettingForPropertyChangedEvent(int devicePropertyId, string deviceId, IEnumerable<int> viewIds);
        Task CheckUnresolvedAlertInXHrsDys();

        /// <summary>
        /// The controller turns each key and its property list into one DeviceProperty for the
        /// properties endpoint.
        /// </summary>
        IDictionary<TriggerEventType, IList<TrackedProperty>> GetDevicePropertyForTrigger();
    }
}
