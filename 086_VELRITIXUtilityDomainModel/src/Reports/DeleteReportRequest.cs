using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Reports
{
    /// <summary>
    /// Delete report request.
    /// </summary>
    [DataContract(Name = "deleteReportRequest")]
    public sealed class DeleteReportRequest
    {
        /// <summary>
        /// Report IDs.
        /// </summary>
        [Required]
        [DataMember(Name = "reportIds")]
        public string[] ReportIds { get; set; }

        /// <summary>
        /// String for debugging.
        /// </summary>
        /// <returns>String for debugging.</returns>
        public override string ToString()
            => "reportIds = <" + string.Join(",", ReportIds) + ">";
    }
}
