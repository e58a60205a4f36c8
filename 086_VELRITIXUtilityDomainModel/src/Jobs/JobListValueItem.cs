using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Jobs
{   
    /// <summary>
    ///  Class JobListValueItem - represents the collection of jobs
    /// </summary>
    [DataContract(Name="jobListValueItem")]
    public class JobListValueItem
    {   
        /// <summary>
        /// Null until it is assigned.
        /// </summary>
        private System.Collections.Generic.List<JobValueItem> _jobs;
        /// <summary>
        /// GET/SET Jobs - returns a list of jobs encapsulated by JobValueItem  
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<JobValueItem> Jobs { get => _jobs; set => _jobs = value; }
    }
}
