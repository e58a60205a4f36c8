namespace VELRITIX.Utility.DomainModel.Reports.Enums;

/// <summary>
/// All is zero, so an unset column value reads as All.
/// </summary>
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
    ExportFormat = 12,
    generated_time = 13,
    GeneratedTime = 14,
    Name = 15,
    None = 16,
    Priority = 17,
    ReportDate = 18,
    Result = 19,
    result = 20,
    ResultJson = 21,
    Size = 22,
    source_type = 23,
    SourceName = 24,
    SourceType = 25,
    Status = 26,
    TemplateName = 27,
    UniqueFileId = 28,
    Format = 29,
    file_format = FileFormat,
    file_size = FileSize,
    report_name = ReportName,
    source_count = SourceCount
}
