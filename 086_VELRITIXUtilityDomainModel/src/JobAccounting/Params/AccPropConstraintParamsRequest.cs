/*
 * Request contract serialized as accPropConstraintParamsRequest that carries device IDs from its
 * base plus an isDeviceProperties flag.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Params
{
    [DataContract(Name = "accPropConstraintParamsRequest")]
    public class AccPropConstraintParamsRequest : DeviceIDsParamsRequest
    {
        [DataMember(Name = "isDeviceProperties")]
        public bool IsDeviceProperties { get; set; }
    }
}
