using System;
using OBROVIK.DataAccess.Data.Common.Model;

namespace OBROVIK.DataAccess.Data.Abstract
{
    /// <summary>
    /// Registry of the system level Quartz jobs.
    /// </summary>
    public interface ICommonDataAccess
    {
        /// <summary>
        /// Number of registered jobs of the type.
        /// </summary>
        int GetSystemLevelQuartzJobCount(SystemLevelQuartzJobType jobType);

        /// <summary>
        /// The registered job of the type, or null.
        /// </summary>
        SystemLevelQuartzJob GetSystemLevelQuartzJob(SystemLevelQuartzJobType jobType);

        /// <summary>
        /// Every registered job of the type (empty when there is none).
        /// </summary>
        IEnumerable<SystemLevelQuartzJob> GetSystemLevelQuartzJobs(SystemLevelQuartzJobType jobType);

        void AddSystemLevelQuartzJob(SystemLevelQuartzJob job);

        void RemoveSystemLevelQuartzJob(SystemLevelQuartzJobType jobType);

        void UpdateSystemLevelQuartzJobTimestamp(DateTime timestamp, SystemLevelQuartzJobType jobType);
    }
}
