using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Rule.Query
{
    /// <summary>
    /// Database-neutral set of statement texts; each derived provider supplies the dialect-specific
    /// SQL.
    /// </summary>
    public abstract class QueryProvider : IQueryProviderType
    {
        #region query

        /// <summary>
        /// The query names are read by name, so spelling here must stay as is in all overrides.
        /// </summary>
        public abstract string TasksFroPropertyChangedEventByOccurence { get; }
        public abstract string AddEventTracking { get; }
        public abstract string GetPastOneDayEvents { get; }
        public abstract string CreateAlertDetails { get; }
        public abstract string UpdateEventOccurence { get; }
        public abstract string GetUnresolvedTriggerTasks { get; }
        public abstract string GetCurrentDeviceAlerts { get; }
        public abstract string GetTimeWhenAlertHappened { get; }
        public abstract string AddAlertNotification { get; }
        public abstract string GetAllAlertNotifications { get; }
        public abstract string RemoveAllAlertNotifications { get; }
        public abstract string RemoveAlertNotificationsByDevice { get; }
        public abstract string RemoveAlertNoficationsByAlert { get; }
        #endregion
    }
}
