/*
 * Holds a smaller set of a job's values, bound from form fields and serialized under the same
 * names. StartTime, ScheduledTime and Type are held as strings here, where JobValueItem uses
 * DateTime and int.
 */
using System.Runtime.Serialization;
using Microsoft.AspNetCore.Mvc;

namespace VELRITIX.Utility.DomainModel.Jobs
{
    [DataContract(Name = "jobViewValueItem")]
    public class JobViewValueItem
    {
        [FromForm(Name = "number")] [DataMember(Name = "number")]
        public int Number { get; set; }

        [FromForm(Name = "index")] [DataMember(Name = "index")]
        public int Index { get; set; }

        [FromForm(Name = "jobStatus")] [DataMember(Name = "jobStatus")]
        public int JobStatus { get; set; }

        [FromForm(Name = "startTime")] [DataMember(Name = "startTime")]
        public string StartTime { get; set; }

        [FromForm(Name = "scheduledTime")] [DataMember(Name = "scheduledTime")]
        public string ScheduledTime { get; set; }

        [FromForm(Name = "type")] [DataMember(Name = "type")]
        public string Type { get; set; }

        [FromForm(Name = "fileName")] [DataMember(Name = "fileName")]
        public string FileName { get; set; }

        [FromForm(Name = "username")] [DataMember(Name = "username")]
        public string Username { get; set; }

        /// <summary>
        /// CancelId and JobType are non-nullable ints, so each stays 0 when its field is absent.
        /// </summary>
        [FromForm(Name = "cancelId")] [DataMember(Name = "cancelId")]
        public int CancelId { get; set; }
        [FromForm(Name = "jobType")]
        [DataMember(Name = "jobType")]
        public int JobType { get; set; }
    }
}
