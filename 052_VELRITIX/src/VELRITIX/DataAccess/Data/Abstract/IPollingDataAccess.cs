using System.Collections.Generic;
using VELRITIX.DataAccess.Data.Polling.Models;
using VELRITIX.Utility.DomainModel.Polling;
using VELRITIX.Utility.DomainModel.Polling.Enum;

namespace VELRITIX.DataAccess.Data.Abstract
{
    /// <summary>
    /// Represents a set of methods to work with polling
    /// </summary>
    public interface IPollingDataAccess
    {
        #region DEVICE ACTIVITY HISTORY
        /// <summary>
        /// Divides all the counter values in the device history table by two
        /// </summary>
        bool HalveDeviceActivityRatings();

        /// <summary>
        /// Inserts new device into the device activity history table
        /// </summary>
        /// <param name="deviceId">The id of the device to insert</param>
        /// <param name="activity">The new activity value to learn over</param>
        /// <returns>True if device is properly inserted, false otherwise</returns>
        bool InsertNewDevice(string deviceId, int activity);
        
        /// <summary>
        /// Updates the devices polling counters in the device activity history for a given id
        /// </summary>
        /// <param name="deviceId">The id of the device to change</param>
        /// <param name="newActivityRating">The ratingFunction values of the device</param>
        /// <param name="newDampingFactor">The new damping value based on the ratingFunction</param>
        /// <returns>True if updated successfully, false otherwise</returns>
        bool UpdateDeviceActivityRatings(string deviceId, int newActivityRating, int newDampingFactor);

        /// <summary>
        /// Gets the activity values for a given device id
        /// </summary>
        /// <param name="deviceId">The id of the device</param>
        /// <returns>The dictionary containing the activity properties for a device</returns>
        DeviceActivityHistory GetDeviceActivityRatings(string deviceId);

        /// <summary>
        /// Gets the activity values for all of the devices
        /// </summary>
        /// <returns>A collection containing device activity price information</returns>
        IEnumerable<DeviceActivityHistory> GetAllDevicesActivityRatings();

        /// <summary>
        /// Gets all of the polling frequency properties
        /// </summary>
        /// <param name="deviceId">The dictionary returned will be based on the given id or the amount of devices</param>
        /// <param name="deviceCount">Equal to the amount of devices replicated or 0 for a single device</param>
        /// <returns>The dictionary containing categories and their frequencies</returns>
        Dictionary<PollingCategory, int> GetPollingSettings(string deviceId = null, int deviceCount = 0);

        /// <summary>
        /// Changes the polling settings by running a stored procedure
        /// </summary>
        /// <param name="request">All of the polling settings</param>
        /// <returns>True if ran successfully, false otherwise</returns>
        bool ModifyPollingSettings(ModifyPollingSettingsRequest request);
        #endregion

        #region POLLING JOBS

        /// <summary>
        /// Gets polling job ids and priority based on the creation date
        /// </summary>
        /// <param name="minimumResults">Minimum results of jobs to return</param>
        /// <returns>IEnumerable with pairs - Pairs are task name (Guid) and priority (int)</returns>
        IEnumerable<(string pollJobId, int taskType)> GetOldJobIds(int minimumResults = 4);


        /// <summary>
        /// Inserts new polling jobs into the polling jobs table
        /// </summary>
        /// <param name="newJob">A list containing the polling jobs to add</param>
        /// <returns>True if added successfully, false otherwise</returns>
        bool InsertNewPollingJob(PollingJob newJob);
 
        /// <summary>
        /// Gets all previously created polling jobs
        /// </summary>
        /// <returns>An IEnumerable containing all previously created polling jobs</returns>
        IEnumerable<PollingJob> GetPollingJobs();

        /// <summary>
        /// Gets all device ids in an IEnumerable
        /// </summary>
        /// <returns>An IEnumerable containing all device ids</returns>
        IEnumerable<string> GetAllDeviceIds();

        /// <summary>
        /// Gets all usb device ids from UsbDeviceTable
        /// </summary>
        /// <returns>All usb device ids with serial number and port</returns>
        Dictionary<string, string> GetAllUsbDeviceIds();

        /// <summary>
        /// Gets polling tasks from the database with a given priority and category. Takes only the last N
        /// changes for each device
        /// </summary>
        /// <param name="category">The category of polling tasks</param>
        /// <param name="priority">The priority of polling tasks</param>
        /// <param name="lastN">The amount of polls to take for each device</param>
        /// <returns>An IEnumerable of polling tasks with given priority and category</returns>
        IEnumerable<PollingTask> GetFinishedPollingTasks(PollingCategory category, PollingPriority priority, int lastN);
        #endregion

        #region COUNTERS
        /// <summary>
        /// Takes the latest counters from POLLING_COUNTERS for the given id and puts them in to DEVICE_COUNTERS
        /// Also updates the purchase_date if it is currently null
        /// </summary>
        /// <param name="deviceId">The id of the device to update</param>
        /// <returns>True if counters are properly updated, false otherwise </returns>
        bool IncrementPollingCounters(string deviceId);

        /// <summary>
        /// Takes the latest counters from POLLING_CONSUMABLES for the given id and puts them in to DEVICE_CONSUMABLES
        /// </summary>
        /// <param name="deviceId">The id of the device to update</param>
        /// <returns>True if consumables are properly updated, false otherwise </returns>
        bool IncrementPollingConsumables(string deviceId);

        /// <summary>
        /// Takes the latest data from DEVICE_POLL_ALERTS and shifts it to the device_alert table for a given id
        /// </summary>
        /// <param name="deviceId">The id of the device to update</param>
        /// <returns>True if alerts are properly updated, false otherwise</returns>
        bool IncrementPollingAlerts(string deviceId);
        #endregion

        /// <summary>
        /// Gets all device ids that are registered in the polling table
        /// </summary>
        /// <returns>IEnumerable collection containing all device ids that are registered in the polling table</returns>
        IEnumerable<string> GetAllRegisteredDeviceIds();

        /// <summary>
        /// Removes specified device ids from polling tables
        /// </summary>
        /// <returns>True if operation performed successfully otherwise false</returns>
        bool RemoveDevicesFromPollingActivity(List<string> deviceIds);

        /// <summary>
        /// Removes deprecated poll jobs entries from POLLING_JOB and DEVICE_POLL_TASK tables.
        /// </summary>
        /// <param name="jobIds">String collection containing JobIds whose DEVICE_POLL_TASK entries should be deleted.</param>
        /// <returns>The number of deleted records.</returns>
        int RemoveDeprecatedPollJobs(List<string> jobIds);

        /// <summary>
        /// Gets specified number (sorted by counters) polling ids from activity history table in order to real-time poll them.
        /// </summary>
        /// <param name="pollingPriority">Priority low or high.</param>
        /// <param name="deviceCount">The number of results.</param>
        /// <returns>If High priority then gets specified number of devices > counter (INACTIVE TIME) otherwise &lt;=</returns>
        IEnumerable<string> GetDevicesFromActivityHistory(PollingPriority pollingPriority, int deviceCount);

        /// <summary>
        /// Replaces given JobId respectively with given ID(s).
        /// But if oldJobId is defined then only insert newJob
        /// </summary>
        /// <param name="newJob">Ids to insert.</param>
        /// <param name="oldJobId">JobId to be replaced/deleted</param>
        /// <returns>True if transaction complete successfully</returns>
        bool ReplacePollingJob(PollingJob newJob, string oldJobId = null);

        /// <summary>
        /// Gets previous polling task start date time.
        /// </summary>
        /// <param name="taskName">Polling task name</param>
        /// <returns>Polling task start date and time</returns>
        PreviousPollingTask GetPreviousPollingTask(string taskName);

        /// <summary>
        /// Gets acc counter Polling setting.
        /// </summary>
        /// <returns>Acc counter Polling Setting</returns>
        AccCounterPollingSetting GetAccCounterPollingSetting();
    }
}
