using System.Collections.Generic;
using System.Runtime.Serialization;
using NetGW.Utility.DomainModel.ReservedTasks;

namespace NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface
{
    /// <summary>
    /// The reserved tasks the cloud returns in one pull.
    /// </summary>
    [DataContract(Name = "reservedTaskResponse")]
    public class ReservedTaskResponse
    {
        [DataMember(Name = "reservedTasks")]
        public List<ReservedTask> ReservedTasks { get; set; } = new List<ReservedTask>();
    }
}
