/*
 * Report priority levels; values rise from None 0 to High 3.
 */
namespace VELRITIX.Utility.DomainModel.Reports.Enums;

public enum ReportPriorityFlag
{
    None = 0,
    Low = 1,
    Medium = 2,
    High = 3
}
