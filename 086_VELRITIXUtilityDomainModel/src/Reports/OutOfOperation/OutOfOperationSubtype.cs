namespace VELRITIX.Utility.DomainModel.Reports.OutOfOperation;

/// <summary>
/// No member is zero, so a default value matches neither subtype.
/// </summary>
public enum OutOfOperationSubtype
{
    DurationByDevice = 1,
    TotalDuration = 2
}
