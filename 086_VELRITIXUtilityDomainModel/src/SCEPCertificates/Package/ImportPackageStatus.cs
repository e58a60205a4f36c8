using OBROVIK.Utility.DomainModel.TaskManager;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates.Package;

/// <summary>
/// Represents import package status.
/// </summary>
[DataContract(Name = "importPackageStatus")]
public class ImportPackageStatus
{
    /// <summary>
    /// Gets or sets the task status result of the import.
    /// </summary>
    [DataMember(Name = "taskStatusResult")]
    public TaskStatusResult StatusResult { get; set; }

    /// <summary>
    /// Gets or sets number of successful attempts.
    /// </summary>
    [DataMember(Name = "successful")]
    public int Successful { get; set; }

    /// <summary>
    /// Gets or sets number of skipped attempts.
    /// </summary>
    [DataMember(Name = "skipped")]
    public int Skipped { get; set; }

    /// <summary>
    /// Gets or sets number of failed attempts.
    /// </summary>
    [DataMember(Name = "failed")]
    public int Failed { get; set; }

    /// <summary>
    /// Gets or sets number of total attempts.
    /// </summary>
    [DataMember(Name = "total")]
    public int Total { get; set; }
}
