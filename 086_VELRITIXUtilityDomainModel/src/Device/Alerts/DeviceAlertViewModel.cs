using System;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Utility.DomainModel.Device.Alerts
{
    /// <summary>
    /// A device alert as the UI and the notification e-mails show it. AlertMessage is the text to
    /// show when IsLocalizedMessage is true, otherwise a resource key; a message that takes a value
    /// is formatted with AlertMessageParameter.
    /// </summary>
    [DataContract(Name = "deviceAlertViewModel")]
    public class DeviceAlertViewModel
    {
        public DeviceAlertViewModel()
        {
        }

        public DeviceAlertViewModel(bool isCompleted, DateTime receiveTime, string alertMessage, string troubleshootingMessage, string alertGroup, string alertCode)
        {
            IsCompleted = isCompleted;
            ReceiveTime = receiveTime;
            AlertMessage = alertMessage;
            TroubleshootingMessage = troubleshootingMessage;
            AlertGroup = alertGroup;
            AlertCode = alertCode;
        }

        /// <summary>
        /// Takes the alert's state, time, group and code. No message table per decoded alert or
        /// brand is known here, so the message is the description the device reported, which is
        /// already in the device's language (IsLocalizedMessage); the brand does not change it.
        /// </summary>
        public DeviceAlertViewModel(DeviceAlert alert, string brandName)
        {
            IsCompleted = alert.IsCompleted;
            ReceiveTime = alert.ReceiveTime;
            AlertGroup = ((int)alert.Group).ToString();
            AlertCode = ((int)alert.Code).ToString();
            SubSummary = alert.SubSummary;
            AlertMessage = alert.Description;
            IsLocalizedMessage = true;
            TroubleshootingMessage = string.Empty;
        }

        [DataMember(Name = "isCompleted")]
        public bool IsCompleted { get; set; }

        [DataMember(Name = "receiveTime")]
        public DateTime? ReceiveTime { get; set; }

        [DataMember(Name = "alertMessage")]
        public string AlertMessage { get; set; }

        [DataMember(Name = "isLocalizedMessage")]
        public bool IsLocalizedMessage { get; set; }

        [DataMember(Name = "alertMessageParameter")]
        public string AlertMessageParameter { get; set; }

        [DataMember(Name = "troubleshootingMessage")]
        public string TroubleshootingMessage { get; set; }

        [DataMember(Name = "subSummary")]
        public SubSummary? SubSummary { get; set; }

        [DataMember(Name = "alertGroup")]
        public string AlertGroup { get; set; }

        [DataMember(Name = "alertCode")]
        public string AlertCode { get; set; }
    }
}
