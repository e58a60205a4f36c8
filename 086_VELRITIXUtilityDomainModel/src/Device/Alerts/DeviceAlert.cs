using System;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Utility.DomainModel.Device.Alerts
{
    /// <summary>
    /// One alert reported by a device, as read from its alert table (severity, training level, group,
    /// group index, location, code and description).
    /// </summary>
    [DataContract(Name = "deviceAlert")]
    public class DeviceAlert
    {
        [DataMember(Name = "severityLevel")]
        public AlertSeverityLevel SeverityLevel { get; set; }

        [DataMember(Name = "trainingLevel")]
        public AlertTrainingLevel TrainingLevel { get; set; }

        [DataMember(Name = "group")]
        public AlertGroup Group { get; set; }

        [DataMember(Name = "groupIndex")]
        public int GroupIndex { get; set; }

        [DataMember(Name = "location")]
        public int Location { get; set; }

        [DataMember(Name = "code")]
        public AlertCode Code { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "decodedCode")]
        public DecodedAlert? DecodedCode { get; set; }

        [DataMember(Name = "totalPageCount")]
        public long? TotalPageCount { get; set; }

        [DataMember(Name = "sysUpTime")]
        public long? SysUpTime { get; set; }
    }
}
