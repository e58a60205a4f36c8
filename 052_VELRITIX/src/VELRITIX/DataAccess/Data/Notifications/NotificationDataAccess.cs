/*
 * Serves notification reads and the device-notification insert over whichever SQL dialect the
 * settings select. The constructor picks a QueryProvider once, and each method takes its SQL from
 * it, binds parameters under the names that SQL uses and maps rows through NotificationReader.
 * AddNotification is the one path that runs two statements, both inside a single transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AccountQueries;
using VELRITIX.DataAccess.Data.Notifications.Query;
using VELRITIX.Utility.DomainModel.Notifications;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using OBROVIK.DataAccess.Data.Notifications.Helpers;
using OBROVIK.DataAccess.DbController;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;

namespace VELRITIX.DataAccess.Data.Notifications
{
    /// <summary>
    /// Derives from the OBROVIK notification data access and overrides its unread-notification queries;
    /// every method opens its own controller and disposes it before returning.
    /// </summary>
    public class NotificationDataAccess : OBROVIK.DataAccess.Data.Notifications.NotificationDataAccess, VELRITIX.DataAccess.Data.Abstract.INotificationDataAccess, OBROVIK.DataAccess.Data.Abstract.INotificationDataAccess
    {
        private readonly QueryProvider queryProvider;
        public NotificationDataAccess()
        {
            // The base type and both dialect providers are passed as type arguments, and the
            // choice is made from Settings; all SQL below comes from this instance.
            queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        /// <summary>
        /// Returns at most count unread notifications for the user, newest first, skipping device
        /// notifications that have no device row.
        /// </summary>
        public override IReadOnlyCollection<Notification> GetUnreadNotifications(int count, int userId)
        {
            // The parameter names userId and count match @userId and @count in the SQL; count is
            // the FIRST or TOP row limit.
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
                return controller.SelectMultiple(
                    queryProvider.SelectTopNotifications,
                    new[] { controller.CreateParameter("userId", userId), controller.CreateParameter("count", count), },
                    r => NotificationReader.ReadNotification(r));
        }

        public override int GetUnreadNotificationsCount(int userId)
        {
            // The count query has no GROUP BY, so it yields a single row, and [0] is that count.
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
                return controller.SelectMultiple(queryProvider.SelectTopNotificationsCount, new[] { controller.CreateParameter("userId", userId), }, r => NotificationReader.ReadCount(r))[0];
        }

        public NotificationsCounts GetNotificationsCounts()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
                return controller.Select(queryProvider.SelectNotificationsCounts, r => NotificationReader.ReadNotificationsCounts(r));
        }

        public override Notification GetNotification(int id, int userId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IEnumerable<IDbDataParameter> parameters = NotificationDbParamsHelper.CreateSelectNotificationParameters(controller, id, userId);
                // Reuses the sequence when it already is an array and copies it otherwise, so it
                // is enumerated only once.
                IDbDataParameter[] dbDataParameters = parameters as IDbDataParameter[] ?? parameters.ToArray();
                var result =  controller.SelectMultiple(queryProvider.SelectNotification, dbDataParameters, r => NotificationReader.ReadNotification(r));

                // Zero rows (an unknown id, or one not in this user's inbox) and several rows from
                // the LEFT JOINs both end in NotificationNotFoundException.
                if (result.Count != 1)
                    throw new NotificationNotFoundException();

                return result[0];
            }
        }

        public IReadOnlyCollection<DeviceNotification> GetDeviceNotifications(int userId, NotificationFilter filter)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = NotificationDbParamsHelper.CreateSelectNotificationsParams(controller, userId, filter).ToArray();
                // The SQL text is rebuilt on each call because sort and search become part of the
                // statement.
                return controller.SelectMultiple(queryProvider.GetSelectDeviceNotifications(filter), parameters, d => (DeviceNotification)(object)NotificationReader.ReadNotification(d)); 
            }
        }

        public int AddNotification(DeviceNotification notification)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Both inserts run inside this transaction, so a failure in either one leaves
                // neither committed.
                controller.BeginTransaction();

                int notificationId = InsertNotification(controller, notification);
                var parameters = NotificationParameters.CreateDeviceNotificationParameters(controller, notificationId, notification).ToArray();
                // The device insert affects zero rows when @deviceId has no DeviceBaseInfo row;
                // the exception then skips Commit.
                if (controller.ExecuteNonQuery(queryProvider.InsertDeviceNotification, parameters) != 1)
                    throw new InvalidOperationException("Could not insert notification due to missing device.");

                controller.Commit();
                return notificationId;
            }
        }
    }
}
