/*
 * Describes one generated report for DataContract serialization: each property is written under
 * the camelCase name in its DataMember attribute, and the DataAnnotations attributes add Required
 * and 64-character length rules that apply only when a validator is run over the object.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;

namespace VELRITIX.Utility.DomainModel.Reports;

[DataContract(Name = "report")]
public class Report
{
    [DataMember(Name = "id")]
    [Required]
    public Int32 Id { get; set; }

    [DataMember(Name = "priorityFlag")]
    public ReportPriorityFlag PriorityFlag { get; set; }

    /// <summary>
    /// StringLength(64) caps Name at 64 characters; null would pass that check, but Required
    /// rejects null and empty strings.
    /// </summary>
    [DataMember(Name = "name")]
    [Required]
    [StringLength(64)]
    public String Name { get; set; }

    [DataMember(Name = "templateId")]
    [Required]
    public Int32 TemplateId { get; set; }

    [DataMember(Name = "templateName")]
    [Required]
    [StringLength(64)]
    public String TemplateName { get; set; }

    [DataMember(Name = "uniqueFileIdentifier")]
    public String UniqueFileIdentifier { get; set; }

    [DataMember(Name = "fileFormat")]
    [Required]
    public ReportFileFormat FileFormat { get; set; }

    [DataMember(Name = "templateTemplateName")]
    public String templateTemplateName { get; set; }

    /// <summary>
    /// Nullable, unlike GeneratedDateTime, which falls back to DateTime.MinValue when unset.
    /// </summary>
    [DataMember(Name = "fileSize")]
    public Int64? FileSize { get; set; }

    [DataMember(Name = "generatedDateTime")]
    public DateTime GeneratedDateTime { get; set; }

    [DataMember(Name = "creatorUserId")]
    public Int32 CreatorUserId { get; set; }

    [DataMember(Name = "reportSourceData")]
    public ReportSourceData SourceData { get; set; }

    [DataMember(Name = "result")]
    public GenerationStatus Result { get; set; }
    [DataMember(Name = "templateType")]
    public ReportTemplateType TemplateType { get; set; }

    /// <summary>
    /// Three-state flag: null stays distinct from false.
    /// </summary>
    [DataMember(Name = "automaticCounterReset")]
    public Boolean? AutomaticCounterReset { get; set; }
}
