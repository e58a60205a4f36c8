using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.ReservedTasks
{
    /// <summary>
    /// What a reserved task asks for: the target devices and the operation.
    /// </summary>
    [DataContract(Name = "request")]
    public class ReservedTaskRequest
    {
        /// <summary>
        /// The ids of the target devices.
        /// </summary>
        [DataMember(Name = "id")]
        public List<string> Id { get; set; }

        [DataMember(Name = "reservedTaskOperation")]
        public ReservedTaskOperation ReservedTaskOperation { get; set; }
    }
}
