/*
 * Analytics payload tagged DataModelType.Polling, filled by PollingInfoCollector with polling
 * jobs, settings keyed by PollingCategory, polling-related tasks and device activity history. Only
 * PollingJobs is guaranteed non-null after collection.
 */
using OBROVIK.Analytics.DataModel;
using VELRITIX.DataAccess.Data.Polling.Models;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace VELRITIX.Analytics.DataCollector.Models
{
    public class PollingInformation : CollectorInfo
    {
        public PollingInformation() : base(DataModelType.Polling)
        {
        }

        public List<PollingJob> PollingJobs { get; set; }

        public Dictionary<PollingCategory, int> PollingSettings { get; set; }

        public List<PollingRelatedTasks> PollingTasks { get; set; }

        public List<DeviceActivityHistory> DeviceActivityRating { get; set; }
    }
}
