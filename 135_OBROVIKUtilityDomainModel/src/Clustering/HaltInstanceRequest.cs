/*
 * Lists the identifiers of the instances to halt, as strings serialized under "instanceIds".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Clustering
{
    /// <summary>
    /// Halt instance request.
    /// </summary>
    [DataContract(Name = "haltInstanceRequest")]
    public class HaltInstanceRequest
    {
        [DataMember(Name = "instanceIds")]
        public IEnumerable<string> InstanceIds { get; set; }
    }
}
