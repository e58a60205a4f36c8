using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using VELRITIX.Utility.DomainModel.Reports.Enums;

namespace VELRITIX.Utility.DomainModel.Reports
{
    /// <summary>
    /// Change Report Priority Request Parameters
    /// </summary>
    [DataContract(Name = "changeReportPriorityRequest")]
    public sealed class ChangeReportPriorityRequest
    {
        /// <summary>
        /// Report Master ID that was managed in DB.
        /// </summary>
        [DataMember(Name = "reportIds"), Required]
        public string[] ReportIds { get; set; }

        /// <summary>
        /// Flags for each update
        /// </summary>
        [DataMember(Name = "priorityFlag"), Required]
        public ReportPriorityFlag PriorityFlag { get; set; }

        /// <summary>
        /// customize
        /// </summary>
        public override string ToString()
        {
            // String.Join throws ArgumentNullException when ReportIds is null, since Required is
            // only checked by validation and deserialization can leave it unset. An empty array
            // prints as "reportIds = <>".
            return $"reportIds = <{String.Join(",", ReportIds)}>, PriorityFlag = <{PriorityFlag}>";
        }
    }
}
