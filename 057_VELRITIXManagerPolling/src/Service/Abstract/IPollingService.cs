/*
 * Holds the polling manager's business logic. It reads and changes polling settings globally or
 * for one device, schedules polling tasks by request or by category and priority, and reacts to
 * application events. Only HandleTaskFinished is asynchronous.
 */
using VELRITIX.Utility.DomainModel.Polling;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.TaskManager;
using System.Threading.Tasks;

namespace VELRITIX.Manager.Polling.Service.Abstract
{
    public interface IPollingService
    {
        PollingSettingsResult GetPollingSettings();

        PollingSettingsResult GetPollingIntervalForDevice(string deviceId);

        bool ModifyPollingSettings(ModifyPollingSettingsRequest request);

        /// <summary>
        /// This request overload returns an int; the category-and-priority overload below returns
        /// nothing.
        /// </summary>
        int SchedulePollingTask(ScheduleTaskRequest request);

        void SchedulePollingTask(PollingCategory pollingCategory, PollingPriority pollingPriority);

        Task<bool> HandleTaskFinished(ApplicationEvent appEvent);

        void HandleNewDevicesDiscovered(ApplicationEvent appEvent);

        /// <summary>
        /// appEvent defaults to null, so callers may invoke this without an event.
        /// </summary>
        void DecrementActivityRating(ApplicationEvent appEvent = null);

        void HandleNewGWDevicesDiscovered(ApplicationEvent appEvent);

        void HandleGWManualRegisterd(ApplicationEvent appEvent);

        void RunPollingScheduleAfterDMStarted(ApplicationEvent appEvent);


        void SchedulePollingTaskForAccountCounters(PollingCategory pollingCategory, PollingPriority pollingPriority);
    }
}
