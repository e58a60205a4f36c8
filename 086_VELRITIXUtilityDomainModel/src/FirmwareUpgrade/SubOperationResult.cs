/*
 * One category and version result carrying an operation status.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Utility.DomainModel.FirmwareUpgrade;

public class SubOperationResult
{
    /// <summary>
    /// Built by FirmwareUpgradeResultModel for each matched category and version pair.
    /// </summary>
    public SubOperationResult(string category, string version, OperationStatusInfo status)
    {
        Category = category;
        Version = version;
        Status = status;
    }

    /// <summary>
    /// Declared nullable although the constructor takes non-null strings.
    /// </summary>
    public string? Category { get; set; }
    public string? Version { get; set; }
    public OperationStatusInfo Status { get; set; }
}
