using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device.Alerts
{
    /// <summary>
    /// A current alert on the device image as the UI shows it.
    /// </summary>
    [DataContract(Name = "activeDeviceAlertViewModel")]
    public class ActiveDeviceAlertViewModel
    {
        public ActiveDeviceAlertViewModel()
        {
        }

        /// <summary>
        /// Copies the alert's code, texts and coordinates; the brand does not change them.
        /// </summary>
        public ActiveDeviceAlertViewModel(ActiveDeviceAlert alert, string brandName)
        {
            ActiveAlertCode = alert.ActiveAlertCode;
            MessageTitle = alert.MessageTitle;
            MessageBody = alert.MessageBody;
            MessageAdvice = alert.MessageAdvice;
            Coordinates = alert.Coordinates;
        }

        [DataMember(Name = "activeAlertCode")]
        public string ActiveAlertCode { get; set; }

        [DataMember(Name = "messageTitle")]
        public string MessageTitle { get; set; }

        [DataMember(Name = "messageAdvice")]
        public string MessageAdvice { get; set; }

        [DataMember(Name = "messageBody")]
        public string MessageBody { get; set; }

        [DataMember(Name = "coordinates")]
        public string Coordinates { get; set; }

        [DataMember(Name = "receiveTime")]
        public DateTime? ReceiveTime { get; set; }

        [DataMember(Name = "isCompleted")]
        public bool IsCompleted { get; set; }

        [DataMember(Name = "hashCode")]
        public int HashCode { get; set; }
    }
}
