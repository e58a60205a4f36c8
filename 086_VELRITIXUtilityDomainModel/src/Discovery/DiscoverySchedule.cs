using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Discovery.Enums;

namespace VELRITIX.Utility.DomainModel.Discovery
{
    /// <summary>
    /// When a recurring discovery runs: daily, weekly on Weekday or monthly on MonthDay, at Time (HH:mm).
    /// </summary>
    [DataContract(Name = "discoverySchedule")]
    public class DiscoverySchedule
    {
        [DataMember(Name = "mode")]
        public RecurrenceMode Mode { get; set; }

        [DataMember(Name = "monthDay")]
        public int MonthDay { get; set; }

        [DataMember(Name = "weekday")]
        public Weekdays Weekday { get; set; }

        [DataMember(Name = "time")]
        public string Time { get; set; }
    }
}
