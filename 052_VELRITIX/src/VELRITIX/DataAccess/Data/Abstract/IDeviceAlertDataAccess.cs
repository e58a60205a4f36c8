/*
 * Declares per-device alert storage: merging a merge result into the stored alerts, marking all of
 * them completed, reading current, full and counter-annotated alerts, adding unmerged alerts with
 * the device status, and checking when alerts were last posted.
 */
using System;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Enums;

namespace VELRITIX.DataAccess.Data.Abstract
{
    public interface IDeviceAlertDataAccess
    {
        bool MergeAlerts(string deviceId, MergeAlertResult alerts);

        void SetAllCompletedDeviceAlerts(string deviceId);

        /// <summary>
        /// Callers that leave out maximumCompletedAlerts get 15, a value compiled into each such
        /// call.
        /// </summary>
        List<DeviceAlert> Get(string deviceId, int maximumCompletedAlerts = 15);

        IEnumerable<CurrentDeviceAlert> GetCurrentDeviceAlerts(string deviceId);

        IEnumerable<DeviceAlert> GetFullCurrentDeviceAlerts(string deviceId);

        bool AddUnmergedAlerts(string deviceId, IEnumerable<DeviceAlert> alerts, DeviceStatus deviceStatus);

        IEnumerable<CurrentDeviceAlertWithCounters> GetCurrentDeviceAlertsWithCounters(string deviceId);

        bool IsPostAlertsNeeded(string deviceId, DateTime lastPostingTime);

        /// <summary>
        /// The nullable return lets an implementation signal that no posting time is known.
        /// </summary>
        DateTime? GetLastAlertPostingTimeOfCurrentDevice(string deviceId);
    }
}
