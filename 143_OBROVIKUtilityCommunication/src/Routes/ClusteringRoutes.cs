namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// Paths of the clustering service on the instances of a cluster.
    /// </summary>
    public static class ClusteringRoutes
    {
        /// <summary>Downloads the last log files of the instance answering (clustering service route).</summary>
        public const string InstanceLogs = "clustering/download-logs-instance?lastNLogs={lastNLogs}";

        /// <summary>
        /// Builds the log download address of the instance at <paramref name="ipAddress"/>:<paramref name="port"/>.
        /// </summary>
        public static string GetInstanceDownloadUrl(object protocol, string ipAddress, object port, object lastN)
        {
            return RouteBuilder.Build($"{protocol?.ToString().ToLowerInvariant()}://{ipAddress}:{port}", InstanceLogs, lastN?.ToString() ?? "0");
        }
    }
}
