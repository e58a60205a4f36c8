using System.Runtime.Serialization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.Jobs
{   
    /// <summary>
    ///  Class CancelJobRequest - Represents properties required to stop (cancel) job(s) execution
    /// </summary>
    [DataContract]
    public class CancelJobRequest
    {   
        /// <summary>
        /// DataContract has no Name here, so the contract name defaults to the class name.
        /// </summary>
        private System.Collections.Generic.List<JobValueItem> _selectedJobs;
        /// <summary>
        /// Defaults to 0 when the form or body leaves jobType out.
        /// </summary>
        private int _jobType;
        /// <summary>
        /// GET/SET SelectedJobs - Represents a collection of JobValueItem objects that encapsulate job properties
        /// </summary>
        [FromForm(Name="selectedJobs")]
        [DataMember(Name="selectedJobs")]
        public System.Collections.Generic.List<JobValueItem> SelectedJobs { get => _selectedJobs; set => _selectedJobs = value; }
        /// <summary>
        /// GET/SET JobType - Represents the job type. 
        /// </summary>
        [FromForm(Name="jobType")]
        [DataMember(Name="jobType")]
        public int JobType { get => _jobType; set => _jobType = value; }
    }
}
