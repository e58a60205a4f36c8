/*
 * Supplies SQL Server statements for each polling operation by forwarding every QueryProvider
 * property to the matching constant in QueriesMSSQL. Callers holding a QueryProvider change
 * dialect only through which subclass they receive.
 */
namespace VELRITIX.DataAccess.Data.Polling.Query
{
    using OBROVIK.DataAccess.DbController.Abstract;

    public class MSSQLQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        public override string DeletePollingJobs => QueriesMSSQL.DeletePollingJobs;

        public override string GetDevicePollingSettings => QueriesMSSQL.GetDevicePollingSettings;

        public override string GetPollingJobsForSystemLoad => QueriesMSSQL.GetPollingJobsForSystemLoad;

        public override string GetPollingSettings => QueriesMSSQL.GetPollingSettings;

        public override string GetAccCounterPollingSetting => QueriesMSSQL.GetAccCounterPollingSetting;

        /// <summary>
        /// The statement has no WHERE clause, so it halves the rating of every device in one call.
        /// </summary>
        public override string HalveDevicerating => QueriesMSSQL.HalveDevicerating;

        public override string InsertNewDevice => QueriesMSSQL.InsertNewDevice;

        public override string InsertNewJobId => QueriesMSSQL.InsertNewJobId;

        public override string InsertNewRating => QueriesMSSQL.InsertNewRating;

        public override string RemoveDeviceFromPollingActivityHistory => QueriesMSSQL.RemoveDeviceFromPollingActivityHistory;

        public override string ModifyPollingSettings => QueriesMSSQL.ModifyPollingSettings;

        public override string SelectPollingJobs => QueriesMSSQL.SelectPollingJobs;

        public override string SelectAllActivities => QueriesMSSQL.SelectAllActivities;

        public override string SelectDeviceActivityHistory => QueriesMSSQL.SelectDeviceActivityHistory;

        public override string SelectDeviceIds => QueriesMSSQL.SelectDeviceIds;

        /// <summary>
        /// The text is identical to the Firebird version and uses double-quoted identifiers.
        /// </summary>
        public override string SelectUsbDeviceIds => QueriesMSSQL.SelectUsbDeviceIds;

        public override string SelectRegisteredDeviceIds => QueriesMSSQL.SelectRegisteredDeviceIds;

        public override string SelectJobIds => QueriesMSSQL.SelectJobIds;

        public override string UnzeroDampingFactor => QueriesMSSQL.UnzeroDampingFactor;

        public override string UpdateRating => QueriesMSSQL.UpdateRating;

        public override string UpdatePollingCounters => QueriesMSSQL.UpdatePollingCounters;

        public override string UpdatePollingConsumables => QueriesMSSQL.UpdatePollingConsumables;

        public override string UpdatePollingAlerts => QueriesMSSQL.UpdatePollingAlerts;

        public override string SelectDevicesByBatch => QueriesMSSQL.SelectDevicesByBatch;

        public override string SelectPreviousTaskJob =>
            QueriesMSSQL.SelectPreviousTaskJob;

        /// <summary>
        /// Unlike the Firebird provider, this returns a real ranking query. It gives a device's
        /// position in the same order that SelectDevicesByBatch pages through.
        /// </summary>
        public override string SelectDeviceActivityHistoryRanking => QueriesMSSQL.SelectDeviceActivityHistoryRanking;
    }
}
