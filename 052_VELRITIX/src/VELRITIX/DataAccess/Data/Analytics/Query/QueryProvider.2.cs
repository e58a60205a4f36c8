using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Analytics.Query
{
    /// <summary>
    /// Each database has its own subclass that supplies the statement text through these
    /// properties.
    /// </summary>
    public abstract class QueryProvider : IQueryProviderType
    {
        public abstract string _selectProcessedAlertsWithinRange { get; }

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
    }
}
