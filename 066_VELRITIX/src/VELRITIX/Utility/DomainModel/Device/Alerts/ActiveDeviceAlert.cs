using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device.Alerts
{
    /// <summary>
    /// An active alert placed on the device image: its code ("_" and the six alert fields joined by
    /// "_"), the message texts and the icon coordinates ("x,y,size").
    /// </summary>
    [DataContract(Name = "activeDeviceAlert")]
    public class ActiveDeviceAlert
    {
        [DataMember(Name = "activeAlertCode")]
        public string ActiveAlertCode { get; set; }

        [DataMember(Name = "messageTitle")]
        public string MessageTitle { get; set; }

        [DataMember(Name = "messageBody")]
        public string MessageBody { get; set; }

        [DataMember(Name = "messageAdvice")]
        public string MessageAdvice { get; set; }

        [DataMember(Name = "coordinates")]
        public string Coordinates { get; set; }
    }
}
