using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.DataAccess.Data.SmartDiscovery.Models;

namespace VELRITIX.DataAccess.Data.Abstract
{
    /// <summary>
    /// Data access for the smart discovery feature, which looks for devices the server cannot reach
    /// and tracks its discovery jobs in the DevicesRefreshState table. Task ids here match the
    /// device update task ids, so an entry added for one task id is later updated or reported under
    /// that same id.
    /// </summary>
    public interface ISmartDiscoveryDataAccess
    {
        /// <summary>
        /// Returns IP address list from DevicesSearchInfo table for devices with isSupported = false.
        /// </summary>
        /// <returns></returns>
        IEnumerable<DeviceIpInfo> GetDeviceIps();

        /// <summary>
        /// Returns count of disconnected devices.
        /// </summary>
        /// <returns></returns>
        int GetDisconnectedDeviceCount();

        /// <summary>
        /// Returns list of task ids that can no longer get an answer
        /// from the executor service so the task will never be completed by smart discovery
        /// and has to be resolved manually like deleting it from the table.
        /// </summary>
        /// <returns></returns>
        IEnumerable<int> GetUnresolvedTaskIds();

        /// <summary>
        /// Adds smart discovery job info to DevicesRefreshState table.
        /// This should be the job that triggers additional discovery feature.
        /// </summary>
        /// <param name="taskId">Task id that matches deviceUpdate task id.</param>
        /// <param name="deviceCount">Count of devices that are searched for.</param>
        void AddSmartDiscoveryEntry(int taskId, int deviceCount);

        /// <summary>
        /// Updates a smart discovery record in DevicesRefreshState table.
        /// </summary>
        /// <param name="taskId">Task id to select record.</param>
        /// <param name="deviceCount">New device count.</param>
        void UpdateSmartDisoveryEntry(int taskId, int deviceCount);

        /// <summary>
        /// Returns all smart discovery jobs.
        /// </summary>
        /// <returns></returns>
        IEnumerable<SmartDiscoveryJobInfo> GetSmartDiscoveryResults(DateTime? timestamp);
    }
}
