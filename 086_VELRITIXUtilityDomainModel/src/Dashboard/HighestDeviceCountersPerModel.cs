/*
 * Carries one device's identity and its total, black-and-white and color counts as a data contract
 * for the dashboard; only the members marked DataMember are serialized, under the names given in
 * their attributes.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Dashboard
{
    [DataContract(Name = "highestDeviceCountersPerModel")]
    public sealed class HighestDeviceCountersPerModel
    {
        private string _deviceId;
        private string _serialNumber;
        private string _modelName;
        /// <summary>
        /// Counts are long?, so a uint? counter converts implicitly; null stands for a missing
        /// count.
        /// </summary>
        private long? _total;
        private long? _blackAndWhite;
        private long? _colorTotal;

        [DataMember(Name = "deviceId")]
        public string DeviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }

        [DataMember(Name = "modelName")]
        public string ModelName
        {
            get { return _modelName; }
            set { _modelName = value; }
        }

        [DataMember(Name = "total")]
        public long? Total
        {
            get { return _total; }
            set { _total = value; }
        }

        /// <summary>
        /// BlackAndWhite goes out as bw and Color as color, so the serialized form uses those keys,
        /// not the property names.
        /// </summary>
        [DataMember(Name = "bw")]
        public long? BlackAndWhite
        {
            get { return _blackAndWhite; }
            set { _blackAndWhite = value; }
        }

        [DataMember(Name = "color")]
        public long? Color
        {
            get { return _colorTotal; }
            set { _colorTotal = value; }
        }
    }
}
