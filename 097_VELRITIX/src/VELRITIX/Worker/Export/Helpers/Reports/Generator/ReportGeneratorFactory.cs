/*
 * Picks the generator class for a report template's type and passes it the device ids. Most
 * branches create generators in this namespace, while Toners and the account reports use classes
 * from the global ReportExport namespace.
 */
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Worker.Export.Helpers.Reports.Generator.Abstract;
using System;
using System.Collections.Generic;

namespace VELRITIX.Worker.Export.Helpers.Reports.Generator
{
    internal class ReportGeneratorFactory
    {
        internal static IReportGenerator CreateReportGenerator(ReportTemplate reportTemplate, IEnumerable<string> deviceIds)
        {
            // Each supported template type maps to exactly one generator, and OutOfService is
            // served by OutOfOperation.
            switch (reportTemplate.ReportTemplateType)
            {
                case ReportTemplateType.Counters:
                    return new Counters(deviceIds);
                case ReportTemplateType.Properties:
                    return new Properties(deviceIds);
                case ReportTemplateType.Toners:
                    return new global::ReportExport.TonersDataSource(deviceIds);
                case ReportTemplateType.Errors:
                    return new Errors(deviceIds);
                case ReportTemplateType.OutOfService:
                    return new OutOfOperation(deviceIds);
                // The account reports, as ReportExport's factory maps them.
                case ReportTemplateType.Meter:
                    return new global::ReportExport.AccountCounterReportSource(deviceIds);
                case ReportTemplateType.JobUsage:
                    return new global::ReportExport.AccountsListReportSource(deviceIds);
                case ReportTemplateType.Custom:
                    // Custom reports also need the template's CustomTemplateId, which is read
                    // through .Value, so it must be set for this type.
                    return new Custom(deviceIds, reportTemplate.CustomTemplateId.Value);
                default:
                    // Any template type without a branch here is rejected with its type name in
                    // the message.
                    throw new ArgumentException($"Invalid report type {reportTemplate.ReportTemplateType}");
            }
        }
    }
}
