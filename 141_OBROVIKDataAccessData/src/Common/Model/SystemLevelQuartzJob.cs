using System;

namespace OBROVIK.DataAccess.Data.Common.Model
{
    /// <summary>
    /// A registered system level Quartz job.
    /// </summary>
    public class SystemLevelQuartzJob
    {
        /// <summary>
        /// Id the clustered scheduler gave the job.
        /// </summary>
        public string QuartzJobID { get; set; }

        public SystemLevelQuartzJobType QuartzJobType { get; set; }

        /// <summary>
        /// UTC time the job was registered or last ran.
        /// </summary>
        public DateTime Timestamp { get; set; }
    }
}
