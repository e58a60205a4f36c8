/*
 * Chooses the export writer for a report file format, creating a new writer on every call so that
 * no writer is shared between reports.
 */
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using System;

namespace ReportExport
{
    internal class WriterFactory
    {
        internal static IExportWriter Create(ReportFileFormat format)
        {
            switch (format)
            {
                case ReportFileFormat.CSV:
                    return new CsvReportGenerator();
                case ReportFileFormat.HTML:
                    return new HtmlTableExporter();
                case ReportFileFormat.PDF:
                    return new PdfReportGenerator();
                // XLSX is produced by XmlReportExporter.
                case ReportFileFormat.XLSX:
                    return new XmlReportExporter();
                default:
                    // Format values not listed above throw, with the value named in the message.
                    throw new ArgumentException($"Invalid ReportFileFormat value - {format}");
            }
        }
    }
}
