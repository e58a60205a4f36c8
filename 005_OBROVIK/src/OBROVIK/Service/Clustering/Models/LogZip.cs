using System.IO;

namespace OBROVIK.Service.Clustering.Models;
/// <summary>
/// Defines the <see cref="LogZip" />
/// </summary>
public class LogZip {
    /// <summary>
    /// Gets or sets the InstanceId
    /// </summary>
    public string InstanceId { get; set; }

    /// <summary>
    /// Gets or sets the ZippedLogs
    /// </summary>
    public Stream ZippedLogs { get; set; }
}
