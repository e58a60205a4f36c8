/*
 * Defines the dialect-neutral set of polling statements as abstract, get-only string properties.
 * FirebirdQueryProvider and MSSQLQueryProvider each supply the SQL text, so code holding a
 * QueryProvider runs the same operation on either database.
 */
namespace VELRITIX.DataAccess.Data.Polling.Query
{
    using OBROVIK.DataAccess.DbController.Abstract;

    public abstract class QueryProvider : IQueryProviderType
    {
        public abstract string SelectDeviceActivityHistory { get; }

        public abstract string InsertNewDevice { get; }

        public abstract string InsertNewRating { get; }

        public abstract string UpdateRating { get; }

        public abstract string RemoveDeviceFromPollingActivityHistory { get; }

        public abstract string HalveDevicerating { get; }

        public abstract string UnzeroDampingFactor { get; }

        public abstract string SelectAllActivities { get; }

        public abstract string SelectUsbDeviceIds { get; }

        public abstract string GetPollingSettings { get; }
        public abstract string GetAccCounterPollingSetting { get; }

        public abstract string GetDevicePollingSettings { get; }
        public abstract string ModifyPollingSettings { get; }

        public abstract string SelectJobIds { get; }
        public abstract string SelectDeviceIds { get; }
        public abstract string SelectRegisteredDeviceIds { get; }

        public abstract string InsertNewJobId { get; }

        public abstract string UpdatePollingCounters { get; }

        public abstract string UpdatePollingConsumables { get; }

        public abstract string UpdatePollingAlerts { get; }

        public abstract string SelectPollingJobs { get; }
        public abstract string DeletePollingJobs { get; }

        public abstract string GetPollingJobsForSystemLoad { get; }

        public abstract string SelectDevicesByBatch { get; }

        public abstract string SelectPreviousTaskJob { get; }

        /// <summary>
        /// FirebirdQueryProvider returns an empty string here, while MSSQLQueryProvider returns a
        /// ranking query. The result can therefore be empty, depending on which subclass is in use.
        /// </summary>
        public abstract string SelectDeviceActivityHistoryRanking { get; }
    }
}
