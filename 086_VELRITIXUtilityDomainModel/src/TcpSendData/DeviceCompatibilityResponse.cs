/*
 * Wraps a sequence of DeviceCompatibility entries, serialized under the name
 * deviceCompatibilities.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.TcpSendData
{
    [DataContract]
    public class DeviceCompatibilityResponse
    {
        /// <summary>
        /// Null until assigned, which callers must treat differently from an empty sequence that
        /// lists no devices.
        /// </summary>
        private IEnumerable<DeviceCompatibility> deviceCompatibility;

        [DataMember(Name = "deviceCompatibilities")]
        public IEnumerable<DeviceCompatibility> DeviceCompatibility
        {
            get
            {
                return this.deviceCompatibility;
            }
            set
            {
                this.deviceCompatibility = value;
            }
        }
    }
}
