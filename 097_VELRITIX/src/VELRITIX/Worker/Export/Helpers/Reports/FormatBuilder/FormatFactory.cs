/*
 * Maps a report file format to a new instance of the matching format creator, so each call returns
 * a fresh object.
 */
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.Abstract;
using System;

namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder
{
    /// <summary>
    /// Creates the format creator for a report file format.
    /// </summary>
    internal static class FormatFactory
    {
        internal static IFormatCreator CreateFormatCreator(ReportFileFormat format)
        {
            switch (format)
            {
                case ReportFileFormat.CSV:
                    return new CsvFormat();
                case ReportFileFormat.HTML:
                    return new HtmlFormat();
                case ReportFileFormat.PDF:
                    return new PdfFormat();
                case ReportFileFormat.XML:
                    return new XmlFormat();
                default:
                    // Any format not listed, including a number cast to the enum without a defined
                    // member, throws here instead of returning null. Callers therefore never
                    // receive a null creator.
                    throw new ArgumentException($"Invalid report file format {format}");
            }
        }
    }
}
