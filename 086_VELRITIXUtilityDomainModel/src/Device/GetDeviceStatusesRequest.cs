using System.Collections.Generic;
using System.Runtime.Serialization;

using VELRITIX.Utility.DomainModel.DeviceList;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// request to get device statuses
    /// </summary>
    [DataContract(Name = "getDeviceStatusesRequest")]
    public class GetDeviceStatusesRequest
    {

        /// <summary>
        /// Gets or sets the list of Ids the device status update will apply to.
        /// </summary>
        [DataMember (Name = "deviceIds")]
        public string[] DeviceIds { get; set; }

        /// <summary>
        /// list of coulums
        /// </summary>
        [DataMember(Name = "columns")]
        public IEnumerable<ColumnsTypes> Columns { get; set; }
    }
}
