/*
 * Records report use as a generated-report count plus the picked template names and file format
 * names. Both lists start empty rather than null when the object is built with new.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.Reports
{
    [DataContract(Name = "reportsMaitenanceInformation")]
    public class ReportsMaitenanceInformation
    {
        [DataMember(Name = "reportGeneratedCount")]
        public int ReportGeneratedCount { get; set; }

        [DataMember(Name = "selectedTemplates")]
        public List<string> SelectedTemplates { get; set; } = new List<string>();

        [DataMember(Name = "fileFormatSelected")]
        public List<string> FileFormatSelected { get; set; } = new List<string>();
    }
}
