/*
 * Analytics payload tagged DataModelType.DeviceUsers by its base constructor, holding a usage
 * count and a list of MergePreference values.
 */
using OBROVIK.Analytics.DataModel;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;

namespace VELRITIX.Analytics.DataCollector.Models
{
    public class DeviceUsersInformation : CollectorInfo
    {
        public DeviceUsersInformation() : base(DataModelType.DeviceUsers)
        {
        }

        public long DeviceUsersUsedCount { get; set; }
        public List<MergePreference> Preferences { get; set; }
    }
}
