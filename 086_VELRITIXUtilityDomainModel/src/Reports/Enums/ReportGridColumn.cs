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
    Results = 8
}
