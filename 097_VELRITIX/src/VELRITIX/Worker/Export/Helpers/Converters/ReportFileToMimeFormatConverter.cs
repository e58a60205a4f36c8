/*
 * Maps each of the four ReportFileFormat values to its MIME string, with Csv and "text/csv" as the
 * default pair. The four strings match those in ContentTypeToFileExtensionConverter, but here the
 * key is the enum and not an extension.
 */
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.Common.Common;
using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;

namespace VELRITIX.Worker.Export.Helpers.Converters;

public sealed class ReportFileToMimeFormatConverter : BaseMapConverter<ReportFileFormat, string>
{
    /// <summary>
    /// A single shared instance, so callers need not construct a converter for every lookup.
    /// </summary>
    public static readonly ReportFileToMimeFormatConverter Instance = new ReportFileToMimeFormatConverter();

    public ReportFileToMimeFormatConverter() : this(ReportFileFormat.Csv, CSV)
    {
    }

    public ReportFileToMimeFormatConverter(ReportFileFormat defaultKey, string defaultValue) 
        : base(defaultKey, defaultValue, false)
    {
    }

    public const string HTML = "text/html";
    public const string PDF = "application/pdf";
    public const string XML = "text/xml";
    public const string CSV = "text/csv";

    protected override void Init()
    {
        // Each format gets exactly one entry, and clearing first stops a repeated Init from
        // duplicating keys.
        Map.Clear();
        Map.Add(ReportFileFormat.Html, HTML);
        Map.Add(ReportFileFormat.Pdf, PDF);
        Map.Add(ReportFileFormat.Xml, XML);
        Map.Add(ReportFileFormat.Csv, CSV);
    }
}
