/*
 * Columns of a report grid, with All as zero; several later members are aliases that reuse a base
 * column's value, so one number can carry more than one name.
 */
namespace VELRITIX.Utility.DomainModel.Reports.Enums;

public enum ReportGridColumn
{
    All = 0,
    ReportName = 1,
    PriorityFlag = 2,
    Source = 3,
    FileFormat = 4,
    FileSize = 5,
    GeneratedDate = 6,
    SourceCount = 7,
    Results = 8,
    // Members the callers use.
    ColumnName = 9,
    Creation = 10,
    Empty = 11,
    /// <summary>
    /// ExportFormat, file_format and FileFormat all equal 4, while Format is a separate value, 29.
    /// </summary>
    ExportFormat = FileFormat,
    generated_time = 13,
    GeneratedTime = 14,
    Name = ReportName,
    None = 16,
    Priority = PriorityFlag,
    ReportDate = GeneratedDate,
    Result = 19,
    result = 20,
    ResultJson = 21,
    Size = FileSize,
    source_type = 23,
    SourceName = 24,
    SourceType = 25,
    Status = Results,
    TemplateName = 27,
    UniqueFileId = 28,
    Format = 29,
    file_format = FileFormat,
    file_size = FileSize,
    report_name = ReportName,
    source_count = SourceCount
}
