/*
 * Carries a job name and a label as one data contract, both plain strings that may be null and are
 * not checked here.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Discovery base info.
    /// </summary>
    [DataContract(Name = "discoveryBaseInfo")]
    public class DiscoveryBaseInfo
    {
        [DataMember(Name = "jobName")]
        public string JobName { get; set; }

        [DataMember(Name = "label")]
        public string Label { get; set; }
    }
}
