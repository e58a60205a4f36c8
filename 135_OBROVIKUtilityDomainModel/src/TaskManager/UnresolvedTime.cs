/*
 * Wraps a single int under the key "time"; this type does not set its unit.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Unresolved time.
    /// </summary>
    [DataContract(Name = "unresolvedTime")]
    public class UnresolvedTime
    {
        [DataMember(Name = "time")]
        public int time { get; set; }
    }
}
