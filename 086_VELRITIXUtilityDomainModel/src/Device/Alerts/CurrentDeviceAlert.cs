using System;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Utility.DomainModel.Device.Alerts
{
    /// <summary>
    /// One alert reported by a device (severity, training level, group, group index, location, code and
    /// description), with its decoded form, its active period and the counters at the time it came.
    /// Every DeviceAlert is one, as the decoders and the device worker take the alerts they get.
    /// </summary>
    [DataContract(Name = "currentDeviceAlert")]
    public class CurrentDeviceAlert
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

        [DataMember(Name = "decodedCode")]
        public DecodedAlert DecodedCode { get; set; }

        /// <summary>
        /// The decoded alert code under its column name (code_decoded); the same value as DecodedCode.
        /// </summary>
        [IgnoreDataMember]
        public DecodedAlert CodeDecoded { get => DecodedCode; set => DecodedCode = value; }

        /// <summary>
        /// Value filled into the decoded alert message, if it takes one.
        /// </summary>
        [DataMember(Name = "alertMessageParameter")]
        public string AlertMessageParameter { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "subSummary")]
        public SubSummary? SubSummary { get; set; }

        /// <summary>
        /// True once the alert has ended; EndTime then holds when.
        /// </summary>
        [DataMember(Name = "isCompleted")]
        public bool IsCompleted { get; set; }

        [DataMember(Name = "receiveTime")]
        public DateTime? ReceiveTime { get; set; }

        [DataMember(Name = "endTime")]
        public DateTime? EndTime { get; set; }

        [DataMember(Name = "totalPageCount")]
        public long? TotalPageCount { get; set; }

        /// <summary>
        /// Device uptime when the alert was read.
        /// </summary>
        [DataMember(Name = "sysUpTime")]
        public long? SysUpTime { get; set; }

        [DataMember(Name = "totalTotal")]
        public long? TotalTotal { get; set; }

        [DataMember(Name = "lifeCountTotal")]
        public long? LifeCountTotal { get; set; }

        [DataMember(Name = "colorLifeCountTotal")]
        public long? ColorLifeCountTotal { get; set; }
    }
}
