/*
 * Extends Report with one more serialized member, details, holding ReportDetailInformation; being
 * sealed, it cannot be subclassed further.
 */
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;

namespace VELRITIX.Utility.DomainModel.Reports;

[DataContract(Name = "reportDetails")]
public sealed class ReportDetails : Report
{
    [DataMember(Name = "details")]
    public ReportDetailInformation Details { get; set; }
}
