/*
 * Reads and maintains rows of the system-level Quartz job table, keyed by job type. Every method
 * opens its own controller through DatabaseFactory, runs one statement and disposes the
 * controller. Job types are passed as enum values, which the controller's ToDbValue turns into
 * their underlying integers. Both readers map a row the same way, taking the job id, the type and
 * the timestamp.
 */
using System;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Common.Model;
using OBROVIK.DataAccess.Data.Common.Query;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Extensions;

namespace OBROVIK.DataAccess.Data.Common
{
    /// <summary>
    /// Registry of the system level Quartz jobs, one row per job type.
    /// </summary>
    public class CommonDataAccess : BaseDataAccess, ICommonDataAccess
    {
        public int GetSystemLevelQuartzJobCount(SystemLevelQuartzJobType jobType)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The scalar's CLR type depends on the provider, so Convert.ToInt32 turns it into
                // an int whatever integral type it is.
                return Convert.ToInt32(controller.ExecuteScalar(SystemLevelQuartzJobQueries.Count, controller.CreateParameter("jobType", jobType)));
            }
        }

        public SystemLevelQuartzJob GetSystemLevelQuartzJob(SystemLevelQuartzJobType jobType)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Only the first matching row is mapped, and the result is null when no row
                // matches. A NULL timestamp becomes DateTime.MinValue.
                return controller.Select(
                    SystemLevelQuartzJobQueries.Select,
                    new[] { controller.CreateParameter("jobType", jobType) },
                    reader => reader.Read()
                        ? new SystemLevelQuartzJob
                        {
                            QuartzJobID = reader.GetStringNullable("quartz_job_id"),
                            QuartzJobType = reader.GetEnum<SystemLevelQuartzJobType>("quartz_job_type"),
                            Timestamp = reader.GetDateTimeNullable("timestamp") ?? default(DateTime),
                        }
                        : null);
            }
        }

        /// <summary>
        /// All rows are read inside the reader callback because the reader closes when Select
        /// returns.
        /// </summary>
        public IEnumerable<SystemLevelQuartzJob> GetSystemLevelQuartzJobs(SystemLevelQuartzJobType jobType)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Runs the same query as GetSystemLevelQuartzJob but maps every row; no match
                // gives an empty list.
                return controller.Select(
                    SystemLevelQuartzJobQueries.Select,
                    new[] { controller.CreateParameter("jobType", jobType) },
                    reader =>
                    {
                        var jobs = new List<SystemLevelQuartzJob>();
                        while (reader.Read())
                        {
                            jobs.Add(new SystemLevelQuartzJob
                            {
                                QuartzJobID = reader.GetStringNullable("quartz_job_id"),
                                QuartzJobType = reader.GetEnum<SystemLevelQuartzJobType>("quartz_job_type"),
                                Timestamp = reader.GetDateTimeNullable("timestamp") ?? default(DateTime),
                            });
                        }

                        return jobs;
                    });
            }
        }

        public void AddSystemLevelQuartzJob(SystemLevelQuartzJob job)
        {
            // A null job throws before any connection is opened.
            if (job == null)
            {
                throw new ArgumentNullException(nameof(job));
            }

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // A job whose timestamp is default(DateTime) is stored with the current UTC time
                // instead.
                controller.ExecuteNonQuery(
                    SystemLevelQuartzJobQueries.Insert,
                    controller.CreateParameter("jobId", job.QuartzJobID),
                    controller.CreateParameter("jobType", job.QuartzJobType),
                    controller.CreateParameter("timestamp", job.Timestamp == default(DateTime) ? DateTime.UtcNow : job.Timestamp));
            }
        }

        public void RemoveSystemLevelQuartzJob(SystemLevelQuartzJobType jobType)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Removes whatever rows the Delete statement matches for the job type.
                controller.ExecuteNonQuery(SystemLevelQuartzJobQueries.Delete, controller.CreateParameter("jobType", jobType));
            }
        }

        public void UpdateSystemLevelQuartzJobTimestamp(DateTime timestamp, SystemLevelQuartzJobType jobType)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Stores the timestamp as given, without the UtcNow substitution that
                // AddSystemLevelQuartzJob makes for a default value.
                controller.ExecuteNonQuery(
                    SystemLevelQuartzJobQueries.UpdateTimestamp,
                    controller.CreateParameter("timestamp", timestamp),
                    controller.CreateParameter("jobType", jobType));
            }
        }
    }
}
