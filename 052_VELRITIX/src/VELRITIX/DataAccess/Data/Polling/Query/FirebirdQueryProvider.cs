/*
 * Supplies Firebird SQL for each polling operation by forwarding every QueryProvider property to
 * the matching constant in QueriesFirebird. Code that holds a QueryProvider therefore gets
 * Firebird-dialect statements without knowing which database is behind it.
 */
namespace VELRITIX.DataAccess.Data.Polling.Query
{
    using OBROVIK.DataAccess.DbController.Abstract;

    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        /// <summary>
        /// Each property is expression-bodied and returns a const string, which the compiler
        /// inlines at build time.
        /// </summary>
        public override string DeletePollingJobs => QueriesFirebird.DeletePollingJobs;

        public override string GetDevicePollingSettings => QueriesFirebird.GetDevicePollingSettings;

        public override string GetPollingJobsForSystemLoad => QueriesFirebird.GetPollingJobsForSystemLoad;

        public override string GetPollingSettings => QueriesFirebird.GetPollingSettings;

        public override string GetAccCounterPollingSetting => QueriesFirebird.GetAccCounterPollingSetting;

        /// <summary>
        /// The halving statement has no device filter, so running it changes every row in
        /// DeviceActivityHistory.
        /// </summary>
        public override string HalveDevicerating => QueriesFirebird.HalveDevicerating;

        public override string InsertNewDevice => QueriesFirebird.InsertNewDevice;

        public override string InsertNewJobId => QueriesFirebird.InsertNewJobId;

        public override string InsertNewRating => QueriesFirebird.InsertNewRating;

        public override string RemoveDeviceFromPollingActivityHistory => QueriesFirebird.RemoveDeviceFromPollingActivityHistory;

        public override string ModifyPollingSettings => QueriesFirebird.ModifyPollingSettings;

        public override string SelectPollingJobs => QueriesFirebird.SelectPollingJobs;

        public override string SelectAllActivities => QueriesFirebird.SelectAllActivities;

        public override string SelectUsbDeviceIds => QueriesFirebird.SelectUsbDeviceIds;

        public override string SelectDeviceActivityHistory => QueriesFirebird.SelectDeviceActivityHistory;

        public override string SelectDeviceIds => QueriesFirebird.SelectDeviceIds;

        public override string SelectRegisteredDeviceIds => QueriesFirebird.SelectRegisteredDeviceIds;

        public override string SelectJobIds => QueriesFirebird.SelectJobIds;

        public override string UnzeroDampingFactor => QueriesFirebird.UnzeroDampingFactor;

        public override string UpdateRating => QueriesFirebird.UpdateRating;

        public override string UpdatePollingCounters => QueriesFirebird.UpdatePollingCounters;

        public override string UpdatePollingConsumables => QueriesFirebird.UpdatePollingConsumables;

        public override string UpdatePollingAlerts => QueriesFirebird.UpdatePollingAlerts;

        /// <summary>
        /// The Firebird text takes no offset or batch-size parameters, so it returns every row in
        /// rating order. The MSSQL text returns one page instead.
        /// </summary>
        public override string SelectDevicesByBatch =>
            QueriesFirebird.SelectDevicesByBatch;

        public override string SelectPreviousTaskJob =>
            QueriesFirebird.SelectPreviousTaskJob;

        /// <summary>
        /// Returns an empty string rather than SQL, since QueriesFirebird defines no ranking query.
        /// Whatever executes this value receives no statement to run.
        /// </summary>
        public override string SelectDeviceActivityHistoryRanking =>
            string.Empty;
    }
}
