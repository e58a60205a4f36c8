using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.Utility.DomainModel.Notifications.Service;


namespace VELRITIX.DataAccess.Data.Notifications.Query
{
    /// <summary>
    /// Defines strings for SQL queries. The string are different for specific database vendors (MS SQL, Firebird).
    /// </summary>
    public abstract class QueryProvider : IQueryProviderType
    {
        /// <summary>
        /// Each property returns SQL written for the configured database vendor. The parameter
        /// names must match those built by NotificationParameters.
        /// </summary>
        public abstract string SelectTopNotifications { get; }

        public abstract string SelectTopNotificationsCount { get; }

        public abstract string SelectNotificationsCounts { get; }

        public abstract string SelectNotification { get; }

        public abstract string InsertDeviceNotification { get; }

        /// <summary>
        /// Builds the paged query text from the filter's sort, search and page size.
        /// </summary>
        public abstract string GetSelectDeviceNotifications(NotificationFilter filter);
    }
}
