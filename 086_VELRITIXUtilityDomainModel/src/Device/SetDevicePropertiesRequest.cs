using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// request to update devices
    /// </summary>
    [DataContract(Name = "setDevicePropertiesRequest")]
    public class SetDevicePropertiesRequest
    {
        /// <summary>
        /// Gets or sets the list of Ids the device properties change will apply to.
        /// </summary>
        [DataMember (Name = "deviceIds")]
        public string[] DeviceIds { get; set; }

        /// <summary>
        /// Gets or sets the operation type for the tags.
        /// </summary>
        [DataMember (Name = "operation")]
        public int TagsOperationType { get; set; }

        /// <summary>
        /// tags to update
        /// </summary>
        [DataMember(Name = "tags")]
        public DeviceTags Tags { get; set; }

        /// <summary>
        /// connection params to update
        /// </summary>
        [DataMember(Name = "connectionParams")]
        public UpdateDeviceConnectionParams ConnectionParams { get; set; }

        /// <summary>
        /// check if tags or connection params exist
        /// </summary>
        /// <returns></returns>
        public bool IsValidModel()
        {
            // A request is valid when at least one of the two payloads is present. DeviceIds is
            // not checked here, so a null or empty id array still passes this check. An empty Tags
            // or ConnectionParams object also passes, because only null is rejected.
            if (Tags == null && ConnectionParams == null)
            {
                return false;
            }

            // With both payloads present, the method also returns true, so tag and connection
            // changes can travel in the same request.
            return true;
        }
    }
}
