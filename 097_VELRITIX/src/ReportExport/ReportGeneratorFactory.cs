/*
 * Maps a report template's type to the generator that builds it, passing the device list through.
 * Custom reports also receive the template's custom template id.
 */
using VELRITIX.Utility.DomainModel.Reports;
using System;
using System.Collections.Generic;

namespace ReportExport
{
    internal class ReportGeneratorFactory
    {
        internal static IReportGenerator Create(VELRITIX.Utility.DomainModel.Reports.Templates.ReportTemplate reportTemplate, IEnumerable<string> deviceIds)
        {
            // Each template type creates a new generator per call; PartsLife maps to
            // ErrorsReportProvider and Optional maps to OutOfOperationDataSource.
            switch (reportTemplate.ReportTemplateType)
            {
                case VELRITIX.Utility.DomainModel.Reports.Templates.Enums.ReportTemplateType.ProductUsage:
                   return new CounterReportSource(deviceIds);
      
                case VELRITIX.Utility.DomainModel.Reports.Templates.Enums.ReportTemplateType.Properties:
                  return new PropertiesDataSource(deviceIds);

                case VELRITIX.Utility.DomainModel.Reports.Templates.Enums.ReportTemplateType.Toner:
                  return new TonersDataSource(deviceIds);

                case VELRITIX.Utility.DomainModel.Reports.Templates.Enums.ReportTemplateType.PartsLife:
                   return new ErrorsReportProvider(deviceIds);

                case VELRITIX.Utility.DomainModel.Reports.Templates.Enums.ReportTemplateType.Optional:
                    return new OutOfOperationDataSource(deviceIds);

                case VELRITIX.Utility.DomainModel.Reports.Templates.Enums.ReportTemplateType.Meter:
                    return new AccountCounterReportSource(deviceIds);

                case VELRITIX.Utility.DomainModel.Reports.Templates.Enums.ReportTemplateType.JobUsage:
                    return new AccountsListReportSource(deviceIds);

                case VELRITIX.Utility.DomainModel.Reports.Templates.Enums.ReportTemplateType.CustomReport:
                    // Reading Value on an empty nullable throws InvalidOperationException, so a
                    // custom template must have CustomTemplateId set.
                    return new ReportGenerator(deviceIds, reportTemplate.CustomTemplateId.Value);
                
                default:
                    // Any template type not listed above is rejected, with the type named in the
                    // message.
                    throw new ArgumentException($"Invalid report type {reportTemplate.ReportTemplateType}");
            }
        }
    }
}
