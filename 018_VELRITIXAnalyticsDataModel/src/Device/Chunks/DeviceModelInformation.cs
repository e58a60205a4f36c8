/*
 * One entry of a per-model device tally, holding a model name and how many devices have it,
 * serialized as modelName and count.
 */
using VELRITIX.Analytics.DataModel.Device.Chunks;
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.Device.Chunks
{
    [DataContract(Name = "deviceModelInformation")]
    public class DeviceModelInformation
    {
        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        [DataMember(Name = "count")]
        public long Count { get; set; }
    }
}
