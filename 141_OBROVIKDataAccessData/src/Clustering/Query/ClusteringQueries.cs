namespace OBROVIK.DataAccess.Data.Clustering.Query
{
    /// <summary>
    /// SQL of the "ClusterInstances" table, one row per instance of the cluster; both dialects.
    /// </summary>
    internal static class ClusteringQueries
    {
        private const string Columns = @"""instance_id"", ""protocol"", ""ip_address"", ""master_port"", ""replica_port""";

        internal const string SelectActive = "SELECT " + Columns + @" FROM ""ClusterInstances"" WHERE ""is_halted"" = 0 ORDER BY ""instance_id""";

        /// <summary>
        /// @instanceIds is expanded by BaseDbParamsHelper.CreateListParams.
        /// </summary>
        internal const string SelectByIds = "SELECT " + Columns + @" FROM ""ClusterInstances"" WHERE ""instance_id"" IN (@instanceIds)";

        internal const string Delete = @"DELETE FROM ""ClusterInstances"" WHERE ""instance_id"" IN (@instanceIds)";

        internal const string MarkHalted = @"UPDATE ""ClusterInstances"" SET ""is_halted"" = 1 WHERE ""instance_id"" IN (@instanceIds)";
    }
}
