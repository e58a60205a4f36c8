/*
 * Out-of-operation report views; numbering starts at 1, so the default value 0 has no name.
 */
namespace VELRITIX.Utility.DomainModel.Reports.OutOfOperation;

public enum OutOfOperationSubtype
{
    DurationByDevice = 1,
    TotalDuration = 2,
    // Members the callers use.
    Details = 3,
    ErrorSummary = 4,
    Summary = 5
}
