/*
 * Records device user feature use as a use count and a list of integer preference values. The list
 * starts empty, not null, when the object is built with new.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.DeviceUsers
{
    [DataContract(Name = "deviceUsersMaitenanceInformation")]
    public class DeviceUsersMaitenanceInformation
    {
        [DataMember(Name = "deviceUsersUsedCount")]
        public long DeviceUsersUsedCount { get; set; }

        [DataMember(Name = "preferences")]
        public List<int> Preferences { get; set; } = new List<int>();
    }
}
