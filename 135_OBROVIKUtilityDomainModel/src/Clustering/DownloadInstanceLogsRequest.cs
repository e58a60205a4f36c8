/*
 * Names the instances whose logs are wanted, plus an optional count.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Clustering
{
    /// <summary>
    /// Download instance logs request.
    /// </summary>
    [DataContract(Name = "downloadInstanceLogsRequest")]
    public class DownloadInstanceLogsRequest
    {
        [DataMember(Name = "instances")]
        public IEnumerable<string> Instances { get; set; }

        /// <summary>
        /// Nullable, so an absent count stays null and is distinguishable from zero.
        /// </summary>
        [DataMember(Name = "lastN")]
        public int? LastN { get; set; }
    }
}
