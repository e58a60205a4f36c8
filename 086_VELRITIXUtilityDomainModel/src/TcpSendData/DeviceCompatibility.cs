/*
 * One device's compatibility result: its identifier, a yes/no flag, model name, serial number and
 * IP address. The bare [DataContract] takes the class name as its contract name, and each property
 * is serialized under its own lower-camel name.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.TcpSendData
{
    [DataContract]
    public class DeviceCompatibility
    {
        private string deviceId;
        private bool compatible;
        private string model;
        private string serialNumber;
        private string ipAddress;

        [DataMember(Name = "deviceId")]
        public string DeviceId
        {
            get
            {
                return this.deviceId;
            }
            set
            {
                this.deviceId = value;
            }
        }
        /// <summary>
        /// Backed by the field compatible. It defaults to false, so a device whose result was never
        /// filled in reads as not compatible.
        /// </summary>
        [DataMember(Name = "isCompatible")]
        public bool isCompatible
        {
            get
            {
                return this.compatible;
            }
            set
            {
                this.compatible = value;
            }
        }

        /// <summary>
        /// The property and the wire name are both modelName, while the backing field is model, so
        /// callers address it as modelName.
        /// </summary>
        [DataMember(Name = "modelName")]
        public string modelName
        {
            get
            {
                return this.model;
            }
            set
            {
                this.model = value;
            }
        }
        [DataMember(Name = "serialNumber")]
        public string  SerialNumber
        {
            get
            {
                return this.serialNumber;
            }
            set
            {
                this.serialNumber = value;
            }
        }
        [DataMember(Name = "ipAddress")]
        public string  IpAddress
        {
            get
            {
                return this.ipAddress;
            }
            set
            {
                this.ipAddress = value;
            }
        }
    }
}
