using VELRITIX.Utility.DomainModel.Reports.Enums;
using OBROVIK.Utility.Common.Common;
using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;

namespace AccountQueries;

/// <summary>
/// Provides a pre-initialized singleton mapping converter for <see cref="ReportGridColumn"/>
/// to generated report database column names.
/// </summary>
internal sealed class ReportGridColumnMapConverter : BaseMapConverter<ReportGridColumn, string>
{
    /// <summary>
    /// Initializes a new instance of <see cref="ReportGridColumnMapConverter"/>
    /// with the predefined singleton mapping.
    /// </summary>
    internal ReportGridColumnMapConverter()
        : this(ReportGridColumn.ReportName, "report_name", false)
    {
    }

    /// <summary>
    /// Initializes a new instance of <see cref="ReportGridColumnMapConverter"/>
    /// with the given default key, default value and flag passed to the base converter.
    /// </summary>
    internal ReportGridColumnMapConverter(ReportGridColumn defaultKey, string defaultValue, bool flag)
        : base(defaultKey, defaultValue, flag)
    {
    }

    /// <summary>
    /// Initializes the mapping between <see cref="ReportGridColumn"/> values
    /// and their corresponding generated report database column names.
    /// </summary>
    protected override void Init()
    {
        // Clearing first keeps repeated Init calls from throwing on duplicate keys in Map.Add.
        Map.Clear();

        // Each grid column must appear once; adding the same key twice makes Map.Add throw. The
        // values are database column names used for sorting and querying, so they must match the
        // generated report table.
        Map.Add(ReportGridColumn.ReportName, "report_name");
        Map.Add(ReportGridColumn.FileSize, "file_size");
        Map.Add(ReportGridColumn.FileFormat, "file_format");
        Map.Add(ReportGridColumn.GeneratedTime, "generated_time");
        Map.Add(ReportGridColumn.SourceType, "source_type");
        Map.Add(ReportGridColumn.SourceCount, "source_count");
    }

    /// <summary>
    /// Gets the shared singleton instance of <see cref="ReportGridColumnMapConverter"/>.
    /// </summary>
    internal static readonly ReportGridColumnMapConverter DefaultInstance = new ReportGridColumnMapConverter();
}
