/*
 * Holds the SQL for counting, reading, inserting, deleting and re-stamping rows of the
 * SystemLevelQuartzJobs table. Every statement except Insert picks its rows by @jobType alone.
 */
namespace OBROVIK.DataAccess.Data.Common.Query
{
    /// <summary>
    /// Statements on the "SystemLevelQuartzJobs" table; the same for Firebird and MS SQL Server.
    /// </summary>
    internal static class SystemLevelQuartzJobQueries
    {
        internal const string Count =
            @"SELECT COUNT(*) FROM ""SystemLevelQuartzJobs"" WHERE ""quartz_job_type"" = @jobType";

        internal const string Select =
            @"SELECT ""quartz_job_id"", ""quartz_job_type"", ""timestamp""
              FROM ""SystemLevelQuartzJobs""
              WHERE ""quartz_job_type"" = @jobType";

        internal const string Insert =
            @"INSERT INTO ""SystemLevelQuartzJobs"" (""quartz_job_id"", ""quartz_job_type"", ""timestamp"")
              VALUES (@jobId, @jobType, @timestamp)";

        /// <summary>
        /// Removes every row of the given job type at once, whatever its quartz_job_id.
        /// </summary>
        internal const string Delete =
            @"DELETE FROM ""SystemLevelQuartzJobs"" WHERE ""quartz_job_type"" = @jobType";

        internal const string UpdateTimestamp =
            @"UPDATE ""SystemLevelQuartzJobs"" SET ""timestamp"" = @timestamp WHERE ""quartz_job_type"" = @jobType";
    }
}
