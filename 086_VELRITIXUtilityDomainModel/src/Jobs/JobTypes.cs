namespace VELRITIX.Utility.DomainModel.Jobs
{
    /// <summary>
    /// The job list kinds a <see cref="JobValueItem"/>'s JobType holds: the device's list type
    /// numbers (see Enum.JobListTypes).
    /// </summary>
    public static class JobTypes
    {
        public const int Print = 2;
        public const int Send = 3;
        public const int Store = 4;
        public const int Scheduled = 5;
        public const int PrintJobLog = 6;
        public const int SendJobLog = 7;
        public const int StoreJobLog = 8;
    }
}
