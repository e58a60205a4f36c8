/*
 * Carries one raw device alert under the contract name "currentDeviceAlert", alongside fields that
 * the serializer does not handle.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using VELRITIX.Utility.DomainModel.Device.Enums;
using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Analytics
{
    /// <summary>
    /// Under DataContract, serialization is opt-in, so only members marked DataMember are read or
    /// written, using the camel-case names given.
    /// </summary>
    [DataContract(Name = "currentDeviceAlert")]
    public class UnmergedAlertModel
    {
        /// <summary>
        /// Unmarked members here and below (DeviceId, CodeDecoded, TotalPages, SysUpTime, Status)
        /// are skipped by the data-contract serializer and stay unset after deserialization.
        /// </summary>
        public string DeviceId { get; set; } = null!;

        [DataMember(Name = "receiveTime")]
        public DateTime ReceiveTime { get; set; }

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

        public DecodedAlert CodeDecoded { get; set; }

        [DataMember(Name = "description")]
        public string? Description { get; set; }

        public long TotalPages { get; set; }

        public int SysUpTime { get; set; }

        public DeviceStatus Status { get; set; }
    }
}
