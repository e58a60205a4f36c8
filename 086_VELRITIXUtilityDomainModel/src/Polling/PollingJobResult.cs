using OBROVIK.Utility.DomainModel.Polling;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Polling
{
    /// <summary>
    /// Result of one polling job: the category polled and the changed properties it found.
    /// </summary>
    [DataContract(Name = "pollingJobResult")]
    public class PollingJobResult
    {
        /// <summary>
        /// Job Type
        /// </summary>
        [DataMember(Name = "jobType")]
        public Enum.PollingCategory JobType { get; set; }

        /// <summary>
        /// Job Result
        /// </summary>
        [DataMember(Name = "jobResult")]
        public IEnumerable<PropertyChangedInfo> JobResult { get; set; }

        /// <summary>
        /// Help creator
        /// </summary>
        public static PollingJobResult Create()
        {
            return new PollingJobResult();
        }

        /// <summary>
        /// Help creator
        /// </summary>
        public static PollingJobResult Create(Enum.PollingCategory jobType)
        {
            // Shortcut for Create().WithJobType(jobType).
            return Create().WithJobType(jobType);
        }

        /// <summary>
        /// Attach job type
        /// </summary>
        public PollingJobResult WithJobType(Enum.PollingCategory jobType)
        {
            // Returns the same instance so the calls can be chained.
            JobType = jobType;
            return this;
        }

        /// <summary>
        /// Serialize To JSon
        /// </summary>
        public string AsJson()
        {
            // Uses Newtonsoft defaults, so property names, not DataMember names, become the JSON
            // keys, for example "JobType" rather than "jobType".
            return JsonConvert.SerializeObject(this);
        }
    }
}
