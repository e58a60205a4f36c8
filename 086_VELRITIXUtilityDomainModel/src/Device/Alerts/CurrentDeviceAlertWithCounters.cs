using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Utility.DomainModel.Device.Alerts
{
    /// <summary>
    /// A current device alert as stored, with the device counters read when it was received.
    /// </summary>
    [DataContract(Name = "currentDeviceAlertWithCounters")]
    public class CurrentDeviceAlertWithCounters : CurrentDeviceAlert
    {
        /// <summary>
        /// The decoded alert code (the code_decoded column); the same value as DecodedCode.
        /// </summary>
        [IgnoreDataMember]
        public DecodedAlert CodeDecoded
        {
            get { return DecodedCode; }
            set { DecodedCode = value; }
        }
    }
}
