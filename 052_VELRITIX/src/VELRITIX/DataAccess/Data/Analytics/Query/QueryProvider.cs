/*
 * Declares the eleven analytics statements that each dialect provider must supply.
 * AnalyticsDataAccess reads them through this base type, so a statement added here needs a text in
 * both the SQL Server and Firebird providers.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Analytics.Query
{
    public abstract class QueryProvider : IQueryProviderType
    {
        #region Properties
        public abstract string _createAnalyticModel { get; }
        public abstract string _selectUnsentModels { get; }
        public abstract string _updateStorageModelSent { get; }
        public abstract string _selectAffinityMaskByStorageModeId { get; }
        public abstract string _selectUnmergedAlerts { get; }
        public abstract string _insertPreprocessedAlerts { get; }
        public abstract string _updatePreprocessedAlerts { get; }
        public abstract string _clearUnmergedTable { get; }
        public abstract string _selectProcessedAlertsInRange { get; }
        public abstract string _selectUnfinishedProcessedAlerts { get; }
        public abstract string _selectProcessedAlertsWithinRange { get; }
        #endregion
    }
}
