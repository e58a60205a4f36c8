/*
 * Request contract carrying an array of device IDs and an isDeviceProperties flag;
 * AccPropConstraintParamsRequest derives from it.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Params
{
    [DataContract(Name = "deviceIDsParamsRequest")]
    public class DeviceIDsParamsRequest
    {
        [DataMember(Name = "deviceIds")]
        public string[] DeviceIds { get; set; }

        [DataMember(Name = "isDeviceProperties")]
        public bool IsDeviceProperties { get; set; }
    }
}
