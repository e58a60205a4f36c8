/*
 * Request body that carries a SCEP polling action and an interval, serialized under the contract
 * name adjustScepPollingScheduleRequest with the members action and interval.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates
{
    [DataContract(Name = "adjustScepPollingScheduleRequest")]
    public class AdjustScepPollingScheduleRequest
    {
        private ScepPollingAction action;
        /// <summary>
        /// The interval is stored as given, with no range check, and an unset value reads as 0.
        /// </summary>
        private int interval;

        [DataMember(Name = "action")]
        public ScepPollingAction Action
        {
            get
            {
                return this.action;
            }
            set
            {
                this.action = value;
            }
        }

        [DataMember(Name = "interval")]
        public int Interval
        {
            get
            {
                return this.interval;
            }
            set
            {
                this.interval = value;
            }
        }
    }
}
