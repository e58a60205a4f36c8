/*
 * Defines the report template shapes. ReportTemplate holds the editable settings, serialized under
 * the DataMember names and marked with DataAnnotations rules, and ReportTemplateDbModel extends it
 * with storage fields. ReportTemplateDetails and ReportTemplateRow are separate, unrelated shapes
 * for a single template and for list entries, and ReportTemplatePage wraps rows with a count.
 * ToDbModel is the only conversion here, turning a ReportTemplate into a ReportTemplateDbModel.
 */
using VELRITIX.Utility.DomainModel.Reports.Templates.Attributes;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Reports.Templates
{
    /// <summary>
    /// The contract name reportTemplate is also used by ReportTemplateRow, so both serialize under
    /// the same name.
    /// </summary>
    [DataContract(Name = "reportTemplate")]
    public class ReportTemplate
    {
        /// <summary>
        /// The DataMember names, not the property names, form the serialized keys, so renaming a
        /// property leaves the serialized form unchanged while editing a Name value changes it.
        /// </summary>
        [DataMember(Name = "id")]
        public int Id { get; set; }

        /// <summary>
        /// Required rejects null and, by default, empty or whitespace text; StringLength caps the
        /// name at 64 characters, so a 65-character name fails validation.
        /// </summary>
        [DataMember(Name = "name")]
        [Required, StringLength(64)]
        public string TemplateName { get; set; }

        /// <summary>
        /// Required on a non-nullable enum only checks for null, so any value, including the zero
        /// default, passes.
        /// </summary>
        [DataMember(Name = "templateType")]
        [Required]
        public ReportTemplateType ReportTemplateType { get; set; }

        [DataMember(Name = "customTemplateId")]
        public int? CustomTemplateId { get; set; }

        [DataMember(Name = "reportName")]
        [Required, StringLength(64)]
        public string ReportName { get; set; }

        [DataMember(Name = "rangeType")]
        [Required]
        public ReportRangeType RangeType { get; set; }

        [DataMember(Name = "rangeParameters")]
        public ReportRangeParameters RangeParameters { get; set; }

        [DataMember(Name = "frequency")]
        [Required]
        public ReportFrequency ReportFrequency { get; set; }

        [DataMember(Name = "scheduleSettings")]
        public ReportScheduleSettings ReportScheduleSettings { get; set; }

        [DataMember(Name = "fileFormat")]
        [Required]
        public ReportFileFormat FileFormat { get; set; }

        [DataMember(Name = "sourceType")]
        [Required]
        public ReportSourceType SourceType { get; set; }

        /// <summary>
        /// Required here only rejects a null sequence; an empty sequence passes.
        /// </summary>
        [DataMember(Name = "targetIds")]
        [Required]
        public IEnumerable<string> TargetIds { get; set; }

        /// <summary>
        /// True for the three OnScheduledIntervals frequencies and for OnScheduledTime; for example
        /// OnScheduledIntervalsWeekly gives true, and every other ReportFrequency value gives
        /// false.
        /// </summary>
        public bool IsIntervalFrequency()
        {
            return ReportFrequency == ReportFrequency.OnScheduledIntervalsDaily
                || ReportFrequency == ReportFrequency.OnScheduledIntervalsMonthly
                || ReportFrequency == ReportFrequency.OnScheduledIntervalsWeekly
                || ReportFrequency == ReportFrequency.OnScheduledTime;
        }

        /// <summary>
        /// Copies every editable property except Id into a new ReportTemplateDbModel, so the
        /// result's Id is 0, and IsEnabled, LatestStatus, NextReportDate, TaskId, CreateBy and
        /// UpdateBy keep their defaults; the sequences are shared by reference, not duplicated.
        /// </summary>
        public ReportTemplateDbModel ToDbModel()
        {
            return new ReportTemplateDbModel
            {
                TemplateName = TemplateName,
                ReportTemplateType = ReportTemplateType,
                CustomTemplateId = CustomTemplateId,
                ReportName = ReportName,
                RangeParameters = RangeParameters,
                RangeType = RangeType,
                ReportFrequency = ReportFrequency,
                ReportScheduleSettings = ReportScheduleSettings,
                FileFormat = FileFormat,
                SourceType = SourceType,
                TargetIds = TargetIds,
                Recepients = Recepients,
                AutomaticCounterReset = AutomaticCounterReset,
                DeviceIds = DeviceIds,
                AccountIds = AccountIds
            };
        }

        [DataMember(Name = "recepients")]
        public IEnumerable<string> Recepients { get; set; }

        [DataMember(Name = "automaticCounterReset")]
        public bool? AutomaticCounterReset { get; set; }

        /// <summary>
        /// Unlike TargetIds, these two sequences are declared nullable and carry no Required rule.
        /// </summary>
        [DataMember(Name = "deviceIds")]
        public IEnumerable<string>? DeviceIds { get; set; }

        [DataMember(Name = "accountIds")]
        public IEnumerable<string>? AccountIds { get; set; }
    }

    /// <summary>
    /// Inherits every template setting and adds fields that have no DataMember attributes, which
    /// ToDbModel leaves unset.
    /// </summary>
    public class ReportTemplateDbModel : ReportTemplate
    {
        public bool IsEnabled { get; set; }

        public GenerationStatus LatestStatus { get; set; }

        public long? NextReportDate { get; set; }

        public int? TaskId { get; set; }

        public string CreateBy { get; set; }

        public string UpdateBy { get; set; }
    }

    /// <summary>
    /// Not derived from ReportTemplate; it repeats a subset of its settings and adds status,
    /// timestamp and author fields.
    /// </summary>
    [DataContract(Name = "reportTemplateDetails")]
    public class ReportTemplateDetails
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "reportName")]
        [Required, StringLength(64)]
        public string ReportName { get; set; }

        [DataMember(Name = "rangeType")]
        [Required]
        public ReportRangeType RangeType { get; set; }

        [DataMember(Name = "rangeParameters")]
        public ReportRangeParameters RangeParameters { get; set; }

        [DataMember(Name = "frequency")]
        [Required]
        public ReportFrequency ReportFrequency { get; set; }

        [DataMember(Name = "scheduleSettings")]
        public ReportScheduleSettings ReportScheduleSettings { get; set; }

        [DataMember(Name = "fileFormat")]
        [Required]
        public ReportFileFormat FileFormat { get; set; }

        [DataMember(Name = "latestStatus")]
        [Required]
        public GenerationStatus LatestStatus { get; set; }

        [DataMember(Name = "sourceType")]
        [Required]
        public ReportSourceType SourceType { get; set; }

        [DataMember(Name = "targetIds")]
        [Required]
        public IEnumerable<string> TargetIds { get; set; }

        [DataMember(Name = "recepients")]
        public IEnumerable<string> Recepients { get; set; }

        [DataMember(Name = "lastRun")]
        public DateTime? LastRun { get; set; }

        [DataMember(Name = "lastUpdate")]
        public DateTime? LastUpdate { get; set; }

        /// <summary>
        /// Held as DateTime? here, while ReportTemplateDbModel and ReportTemplateRow hold
        /// NextReportDate as long?, so moving values between them needs a conversion.
        /// </summary>
        [DataMember(Name = "nextReportDate")]
        public DateTime? NextReportDate { get; set; }

        [DataMember(Name = "createdBy")]
        public string? CreatedBy { get; set; }

        [DataMember(Name = "updatedBy")]
        public string? UpdatedBy { get; set; }
    }

    [DataContract(Name = "reportTemplatePage")]
    public class ReportTemplatePage
    {
        [DataMember(Name = "reportTemplates")]
        public IEnumerable<ReportTemplateRow> ReportTemplates { get; set; }

        /// <summary>
        /// Set independently of ReportTemplates, so the count need not equal the number of rows in
        /// the sequence.
        /// </summary>
        [DataMember(Name = "templateCount")]
        public int TotalTemplateCount { get; set; }
    }

    [DataContract(Name = "reportTemplate")]
    public class ReportTemplateRow
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "isEnabled")]
        public bool IsEnabled { get; set; }

        [DataMember(Name = "reportName")]
        public string ReportName { get; set; }

        [DataMember(Name = "sourceCount")]
        public int SourceCount { get; set; }

        [DataMember(Name = "sourceType")]
        public ReportSourceType SourceType { get; set; }

        [DataMember(Name = "frequency")]
        public ReportFrequency ReportFrequency { get; set; }

        /// <summary>
        /// LatestStatus is serialized under the key results, not latestStatus as in
        /// ReportTemplateDetails.
        /// </summary>
        [DataMember(Name = "results")]
        public GenerationStatus LatestStatus { get; set; }

        [DataMember(Name = "nextReportDate")]
        public long? NextReportDate { get; set; }

        [DataMember(Name = "createBy")]
        public string? CreateBy { get; set; }

        [DataMember(Name = "lastReportDate")]
        public long? LastReportDate { get; set; }
    }

    /// <summary>
    /// A plain pair of names with no serialization attributes or validation rules.
    /// </summary>
    public class TemplateNames
    {
        public string TemplateName { get; set; }

        public string ReportName { get; set; }
    }
}
