using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit

{
    /// <summary>

    /// The SubmitRequest entity.

    /// </summary>

    [DataContract(Name = "submitRequest")]

    public class SubmitRequest

    {

        /// <summary>

        /// A list of device IDs.

        /// </summary>

        [DataMember(Name = "deviceIds")]

        public string[] DeviceIds { get; set; }



        /// <summary>

        /// The user model.

        /// </summary>

        [DataMember(Name = "model")]

        public SubmitModel Model { get; set; }

    }

}
