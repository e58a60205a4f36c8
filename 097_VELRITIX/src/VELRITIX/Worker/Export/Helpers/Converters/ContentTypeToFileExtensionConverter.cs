/*
 * Looks up a MIME content type by file extension string, with "html", "pdf", "xml" and "csv" as
 * the keys.
 */
using OBROVIK.Utility.Common.Common;
using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;

namespace VELRITIX.Worker.Export.Helpers.Converters;

public sealed class ContentTypeToFileExtensionConverter : BaseMapConverter<string, string>
{
    public static readonly ContentTypeToFileExtensionConverter Instance = new ContentTypeToFileExtensionConverter();

    /// <summary>
    /// The parameterless form makes "csv" with "text/csv" the fallback pair given to the base
    /// converter.
    /// </summary>
    public ContentTypeToFileExtensionConverter() : this("csv", CSV)
    {
    }

    public ContentTypeToFileExtensionConverter(string defaultFileExtension, string defaultContentType) 
        : base(defaultFileExtension, defaultContentType, false)
    {
    }

    public const string HTML = "text/html";
    public const string PDF = "application/pdf";
    public const string XML = "text/xml";
    public const string CSV = "text/csv";

    protected override void Init()
    {
        // Clearing first means that running Init again rebuilds the same four entries rather than
        // adding them twice.
        Map.Clear();
        Map.Add("html", HTML);
        Map.Add("pdf", PDF);
        Map.Add("xml", XML);
        Map.Add("csv", CSV);
    }
}
