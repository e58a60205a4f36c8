/*
 * Carries one toner container reading, with the device, its model and the toner level, as a data
 * contract for the dashboard; ToString gives a one-line text form of all five members.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Dashboard
{
    [DataContract(Name = "lowestTonerPercentagePerModel")]
    public sealed class LowestTonerPercentagePerModel
    {
        private string _deviceId;
        private string _serialNumber;
        private string _modelName;
        private string _tonerContainerName;
        private int? _tonerLevel;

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

        [DataMember(Name = "tonerContainerName")]
        public string TonerContainerName
        {
            get { return _tonerContainerName; }
            set { _tonerContainerName = value; }
        }

        [DataMember(Name = "tonerLevel")]
        public int? TonerLevel
        {
            get{ return _tonerLevel; }
            set { _tonerLevel = value; }
        }

        /// <summary>
        /// ToString is not a data member, so it has no effect on serialization; null strings and a
        /// null TonerLevel come out as empty text, e.g. a missing level gives a string ending in
        /// TonerLevel= with nothing after it.
        /// </summary>
        public override string ToString()
        {
            return $"DeviceId={DeviceId}, SerialNumber={SerialNumber}, ModelName={ModelName}, TonerContainerName={TonerContainerName}, TonerLevel={TonerLevel}";
        }
    }
}
