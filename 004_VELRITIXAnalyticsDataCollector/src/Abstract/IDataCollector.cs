using VELRITIX.Analytics.DataCollector.Models;
using VELRITIX.Analytics.DataCollector.Models.Enum;
using VELRITIX.DataAccess.Data.Polling.Models;
using VELRITIX.DataAccess.Data.SmartDiscovery.Models;
using OBROVIK.DataAccess.Data.System.Models;
using VELRITIX.Utility.DomainModel.AddressBook;
using OBROVIK.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.Users;
using System;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Analytics.DataCollector.Task;
using TaskGeneralInfoCollector = OBROVIK.DataAccess.Data.Task.Models.TaskGeneralInfoCollector;

namespace VELRITIX.Analytics.DataCollector.Abstract
{
    /// <summary>
    /// Data source that every collector resolves through IoC.
    /// </summary>
    public interface IDataCollector
    {
        int GetCountofDevices();
        List<DeviceBaseInfoLight> GetDeviceBaseInfoLight();
        IEnumerable<DeviceContacts> GetAllContacts();
        IEnumerable<DeviceGroups> GetAllGroups();
        List<TaskDeviceCount> GetDeviceCountForTasks();
        List<OperationsCount> GetOperationCountForTasks();
        /// <summary>
        /// Despite the name, callers filter the result by task type, so it includes policy tasks as
        /// well as persistent ones.
        /// </summary>
        List<TaskListResult> GetAllPersistentTasks();
        /// <summary>
        /// Populates Count of Scheduled Tasks Executed for previous day.
        /// </summary>
        /// <returns>Count of executed scheduled tasks.</returns>
        long GetScheduledTasksCount();
        /// <summary>
        /// Populates Count of triggered Tasks Executed for previous day.
        /// </summary>
        /// <returns>Count of executed triggered tasks.</returns>
        long GetTriggeredTasksCount();
        IEnumerable<PollingJob> GetPollingJobs();
        /// <summary>
        /// Populate the Settings
        /// </summary>
        /// <param name="deviceId">Optional Parameter.</param>
        /// <returns>Returns the Key Value Pair with Settings.</returns>
        Dictionary<PollingCategory, int> GetPollingSettings(string deviceId = null);
        /// <summary>
        /// Get All Installed HyPAS Applications
        /// </summary>
        IEnumerable<HyPASApplication> GetAllHyPASApplications();
        long GetInstalledApplicationCount(DateTime? createdTime);
        long GetActivatedApplicationCount(DateTime? createdTime);
        long GetActiavtedAndInstalledCount(DateTime? createdTime);
        long GetDeactivatedCount(DateTime? createdTime);
        long GetTotalCreatedTasksCount(DateTime? createdTime);
        long GetImmediateCreatedTasksTypeCount(DateTime? createdTime);
        long GetScheduledCreatedTasksTypeCount(DateTime? createdTime);
        long GetTriggeredCreatedTaskTypeCount(DateTime? createdTime);
        /// <summary>
        ///  Populates GeneralInfo of Task.
        /// </summary>
        /// <param name="createdTime">Parameter of createdtime</param>
        /// <returns >A List Of Tasks with it corresponding Tasktype,Operations and DeviceandDeviceGroup.</returns >
        List<TaskGeneralInfoCollector> GetTaskGeneralInfoDataCollector(DateTime? createdTime);
        /// <summary>
        /// Populates Pooling Related Tasks.
        /// </summary>
        /// <returns>List of Object containing Task , Device Executed and Status.</returns>
        List<PollingRelatedTasks> GetPoolingRelatedTasks();
        /// <summary>
        /// Populate Device Activity History.
        /// </summary>
        /// <returns>List Of Object containing Device ,its status and method of polling.</returns>
        List<DeviceActivityHistory> GetDeviceActivityRatings();

        /// <summary>
        /// Populates all the Discovery Jobs created.
        /// </summary>
        /// <param name="createdTime">Datetime parameter </param>
        /// <returns>List of DiscoveryJobInformation</returns>
        IEnumerable<SmartDiscoveryJobInfo> GetSmartDiscoveryJobs(DateTime? createdTime);

        /// <summary>
        /// Returns the property IDs known for the given settings type; the advanced collector
        /// intersects changed IDs with this set.
        /// </summary>
        IEnumerable<int> GetSettingProperties(DeviceSettingsType settingsType);

        IEnumerable<User> GetAllSystemUsers();
        NotificationsInformation GetNotificationInformation();
        /// <summary>
        /// Gets the report count and executed on
        /// </summary>
        ReportNotification GetReportInformation();

        List<string> GetDeviceIdsForView(int viewId);
        /// <summary>
        /// Returns the stored count for one settings type; each settings collector reports it as
        /// ChangedCount.
        /// </summary>
        long GetDeviceSettingsCount(DeviceSettingsType settingsType);

        SystemInformation GetSystemInformation();

        /// <summary>
        /// How often the template editor was downloaded.
        /// </summary>
        MsteInformation GetMsteInfo();

        /// <summary>
        /// Counts of maps, of the devices placed on them and of the users who used them lately.
        /// </summary>
        MapViewInformation GetMapViewInfo();
    }
}
