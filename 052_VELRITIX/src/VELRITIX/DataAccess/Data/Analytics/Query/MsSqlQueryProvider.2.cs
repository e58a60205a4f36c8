using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Analytics.Query
{
    /// <summary>
    /// SQL Server flavour of the query set; every property returns a constant from Queries, so
    /// changing a statement means editing Queries, not this class.
    /// </summary>
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        /// <summary>
        /// Returns the new row's id through OUTPUT INSERTED, so the caller reads a scalar rather
        /// than issuing a second select.
        /// </summary>
        public override string _createAnalyticModel
        {
            get
            {
                return Queries.CreateAnalyticModel;
            }
        }

        public override string _selectUnsentModels
        {
            get
            {
                return Queries.SelectUnsentModels;
            }
        }

        public override string _updateStorageModelSent
        {
            get
            {
                return Queries.UpdateStorageModelSent;
            }
        }

        /// <summary>
        /// The property name reads "StorageModeId" while the constant reads "StorageModelId"; both
        /// refer to the same statement.
        /// </summary>
        public override string _selectAffinityMaskByStorageModeId
        {
            get
            {
                return Queries.SelectAffinityMaskByStorageModelId;
            }
        }

        public override string _selectUnmergedAlerts
        {
            get
            {
                return Queries.SelectUnmergedAlerts;
            }
        }

        public override string _insertPreprocessedAlerts
        {
            get
            {
                return Queries.InsertPreprocessedAlerts;
            }
        }

        public override string _updatePreprocessedAlerts
        {
            get
            {
                return Queries.UpdatePreprocessedAlerts;
            }
        }

        public override string _clearUnmergedTable
        {
            get
            {
                return Queries.ClearUnmergedTable;
            }
        }

        public override string _selectProcessedAlertsInRange
        {
            get
            {
                return Queries.SelectProcessedAlertsInRange;
            }
        }

        public override string _selectUnfinishedProcessedAlerts
        {
            get
            {
                return Queries.SelectUnfinishedProcessedAlerts;
            }
        }

        public override string _selectProcessedAlertsWithinRange
        {
            get
            {
                return Queries.SelectProcessedAlertsWithinRange;
            }
        }
    }
}
