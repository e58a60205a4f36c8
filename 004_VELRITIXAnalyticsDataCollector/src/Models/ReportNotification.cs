/*
 * Analytics payload tagged DataModelType.Reports by its base constructor, holding a count of
 * generated reports and lists of the selected template types and file formats.
 */
using OBROVIK.Analytics.DataModel;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using System.Collections.Generic;

namespace VELRITIX.Analytics.DataCollector.Models
{
    public class ReportNotification : CollectorInfo
    {
        public ReportNotification() : base(DataModelType.Reports)
        {
        }

        public int ReportGeneratedCount { get; set; }

        public List<ReportTemplateType> SelectedTemplates { get; set; }

        public List<ReportFileFormat> FileFormatSelected { get; set; }
    }
}
