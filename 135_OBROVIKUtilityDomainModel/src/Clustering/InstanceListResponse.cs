/*
 * Names the current instance next to the list of all instances, each one an InstanceInfo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Clustering
{
    /// <summary>
    /// Instance list response.
    /// </summary>
    [DataContract(Name = "instanceListResponse")]
    public class InstanceListResponse
    {
        [DataMember(Name = "currentInstanceId")]
        public string CurrentInstanceId { get; set; }

        [DataMember(Name = "instances")]
        public IEnumerable<InstanceInfo> Instances { get; set; }
    }
}
