/*
 * Reads and writes notifications in each user's inbox, and every call opens a fresh database
 * controller. Reads go through ReadNotification, which builds a SystemNotification or a
 * UserNotification from the Category column, so the typed getters can cast their lists.
 * AddNotification runs one transaction: InsertNotification writes the shared row and the inbox
 * rows, and then the category-specific row is added. The update and delete methods loop over
 * distinct ids inside one transaction and add up the affected row counts. Category listings are
 * paged by BuildPagedQuery, which wraps the category select one way for Firebird and another for
 * MS SQL Server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Notifications.Helpers;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.Notifications.Service.User;
using NotificationQueries = OBROVIK.DataAccess.Data.Notifications.Queries.Queries;

namespace OBROVIK.DataAccess.Data.Notifications
{
    /// <summary>
    /// System and user notifications: a "Notifications" row, one "InboxNotifications" row per
    /// user and the row of the category table. Every method opens its own controller.
    /// </summary>
    public class NotificationDataAccess : BaseDataAccess, INotificationDataAccess
    {
        public virtual IReadOnlyCollection<Notification> GetUnreadNotifications(int count, int userId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // All unread rows are read and turned into notifications first, and Take(count)
                // then trims the list in memory. A count of 0 or below therefore gives an empty
                // list. The Device category travels as its int value beside the user id.
                return controller.SelectMultiple(
                    NotificationQueries.SelectUnreadNotifications,
                    new[] { controller.CreateParameter("userId", userId), controller.CreateParameter("deviceCategory", (int)NotificationCategory.Device) },
                    ReadNotification).Take(count).ToList();
            }
        }

        public virtual int GetUnreadNotificationsCount(int userId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Convert.ToInt32 turns the scalar into an int, and a null scalar becomes 0.
                return Convert.ToInt32(controller.ExecuteScalar(
                    NotificationQueries.SelectUnreadNotificationsCount,
                    controller.CreateParameter("userId", userId),
                    controller.CreateParameter("deviceCategory", (int)NotificationCategory.Device)));
            }
        }

        /// <summary>
        /// Throws <see cref="NotificationNotFoundException"/> when the notification is not in the
        /// user's inbox.
        /// </summary>
        public virtual Notification GetNotification(int id, int userId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var result = controller.SelectMultiple(
                    NotificationQueries.SelectNotification,
                    NotificationDbParamsHelper.CreateSelectNotificationParameters(controller, id, userId).ToArray(),
                    ReadNotification);
                // Zero rows and more than one row both count as not found, so a duplicate inbox
                // row for the same id also makes the lookup throw.
                if (result.Count != 1)
                {
                    throw new NotificationNotFoundException();
                }

                return result[0];
            }
        }

        public virtual IReadOnlyCollection<SystemNotification> GetSystemNotifications(int userId, NotificationFilter filter)
        {
            // The cast holds because ReadNotification creates a SystemNotification for every row
            // whose Category is System. A row of any other category in the result would make Cast
            // throw InvalidCastException.
            return GetNotificationsOfCategory(userId, filter, NotificationCategory.System).Cast<SystemNotification>().ToList();
        }

        public virtual IReadOnlyCollection<UserNotification> GetUserNotifications(int userId, NotificationFilter filter)
        {
            return GetNotificationsOfCategory(userId, filter, NotificationCategory.User).Cast<UserNotification>().ToList();
        }

        /// <summary>
        /// Stores a system or user notification for every user; returns its id.
        /// </summary>
        public virtual int AddNotification(Notification notification)
        {
            if (notification == null)
            {
                throw new ArgumentNullException(nameof(notification));
            }

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The shared row, the inbox rows and the category row are committed together. If
                // any statement throws, Commit is never reached.
                controller.BeginTransaction();
                var id = InsertNotification(controller, notification);
                // A Notification that is neither a system nor a user notification falls through
                // the switch, so only its shared row and inbox rows are stored.
                switch (notification)
                {
                    case SystemNotification system:
                        controller.ExecuteNonQuery(NotificationQueries.InsertSystemNotification, controller.CreateParameter("id", id), controller.CreateParameter("eventType", (int)system.EventType));
                        // The task link row is written only for system notifications that carry a
                        // task id.
                        if (system.TaskId.HasValue)
                        {
                            controller.ExecuteNonQuery(NotificationQueries.InsertTaskNotification, controller.CreateParameter("id", id), controller.CreateParameter("taskId", system.TaskId.Value));
                        }

                        break;
                    case UserNotification user:
                        // A missing creator id is sent as DBNull, so the column is stored as NULL.
                        controller.ExecuteNonQuery(NotificationQueries.InsertUserNotification, controller.CreateParameter("id", id), controller.CreateParameter("createdByUserId", (object)user.CreatedByUserId ?? DBNull.Value));
                        break;
                }

                controller.Commit();
                return id;
            }
        }

        public virtual int UpdateInboxNotifications(int[] ids, int userId, bool? read, NotificationImportance? importance)
        {
            var changed = 0;
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                controller.BeginTransaction();
                // A null id array is treated as empty, and Distinct keeps a repeated id from being
                // updated twice. The transaction is still begun and committed when there is
                // nothing to do.
                foreach (var id in (ids ?? Array.Empty<int>()).Distinct())
                {
                    // Each flag that has a value runs its own UPDATE, so the total counts
                    // statements, not notifications. Example: ids [5, 5, 7] with both read and
                    // importance set, and both ids present in the inbox, give 2 ids × 2 statements
                    // = 4.
                    if (read.HasValue)
                    {
                        changed += controller.ExecuteNonQuery(NotificationQueries.UpdateInboxNotificationRead,
                            controller.CreateParameter("id", id), controller.CreateParameter("userId", userId), controller.CreateParameter("read", read.Value ? 1 : 0));
                    }

                    if (importance.HasValue)
                    {
                        changed += controller.ExecuteNonQuery(NotificationQueries.UpdateInboxNotificationImportance,
                            controller.CreateParameter("id", id), controller.CreateParameter("userId", userId), controller.CreateParameter("importance", (int)importance.Value));
                    }
                }

                controller.Commit();
            }

            return changed;
        }

        public virtual int DeleteInboxNotifications(int[] ids, int userId)
        {
            var deleted = 0;
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                controller.BeginTransaction();
                foreach (var id in (ids ?? Array.Empty<int>()).Distinct())
                {
                    // Reuses, for each id, the parameter set built for the single-notification
                    // select. The result adds up the rows each DELETE reports.
                    deleted += controller.ExecuteNonQuery(NotificationQueries.DeleteInboxNotification,
                        NotificationDbParamsHelper.CreateSelectNotificationParameters(controller, id, userId).ToArray());
                }

                controller.Commit();
            }

            return deleted;
        }

        /// <summary>
        /// Inserts the "Notifications" row and the inbox rows of all users inside the caller's
        /// transaction; returns the new notification id.
        /// </summary>
        protected int InsertNotification(IDbController controller, Notification notification)
        {
            // Each dialect has its own insert statement. Either one yields the new id as a scalar,
            // which Convert.ToInt32 turns into the int this method returns.
            var query = DatabaseFactory.IsFirebird(Settings) ? NotificationQueries.InsertNotificationFirebird : NotificationQueries.InsertNotificationMsSql;
            // MessageArgs go in as a JSON blob, or null when there are none, and ReadNotification
            // parses them back. An unset Timestamp (the DateTime default) is replaced with the
            // current UTC time.
            var id = Convert.ToInt32(controller.ExecuteScalar(
                query,
                controller.CreateParameter("title", notification.Title),
                controller.CreateParameter("message", (object)notification.Message ?? DBNull.Value),
                controller.CreateBlobParameter("messageArgs", notification.MessageArgs == null ? null : JsonConvert.SerializeObject(notification.MessageArgs)),
                controller.CreateParameter("category", (int)notification.Category),
                controller.CreateParameter("timestamp", notification.Timestamp == default(DateTime) ? DateTime.UtcNow : notification.Timestamp)));
            // The inbox rows are written after the shared row because they need its new id. The
            // importance is passed as its int value.
            controller.ExecuteNonQuery(
                NotificationQueries.InsertInboxNotifications,
                controller.CreateParameter("id", id),
                controller.CreateParameter("importance", (int)notification.Importance));
            return id;
        }

        private List<Notification> GetNotificationsOfCategory(int userId, NotificationFilter filter, NotificationCategory category)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = NotificationDbParamsHelper.CreateSelectNotificationsParams(controller, userId, filter).ToList();
                parameters.Add(controller.CreateParameter("category", (int)category));
                return controller.SelectMultiple(BuildPagedQuery(filter), parameters, ReadNotification);
            }
        }

        /// <summary>
        /// Wraps the category select in the search WHERE, the ORDER BY and the @min..@max window
        /// of the dialect.
        /// </summary>
        private string BuildPagedQuery(NotificationFilter filter)
        {
            // A null filter passes a null sort to GetOrderBy, and without a search the WHERE part
            // is an empty string. For MS SQL Server the same ORDER BY text is also placed inside
            // OVER(), so it must be a complete ORDER BY clause.
            var orderBy = NotificationQueries.GetOrderBy(filter?.Sort);
            var searchWhere = filter?.Search == null ? string.Empty : NotificationQueries.GetSearchWhere(filter.Search.Column);
            if (DatabaseFactory.IsFirebird(Settings))
            {
                // @min and @max are 1-based and inclusive. Example: @min = 11 and @max = 20 give
                // FIRST 10 SKIP 10, which is rows 11 to 20.
                return $@"SELECT FIRST (@max-@min+1) SKIP (@min-1) *
                      FROM ({NotificationQueries.SelectNotificationsOfCategory}) AS t
                      {searchWhere} {orderBy}";
            }

            // ROW_NUMBER numbers the filtered rows in sort order, and the outer WHERE keeps
            // RowNumber from @min to @max. This is the same 1-based inclusive window as the
            // Firebird branch. The final ORDER BY restores the order, since the derived table has
            // none.
            return $@"SELECT * FROM (
                          SELECT ROW_NUMBER() OVER ({orderBy}) AS RowNumber, t.*
                          FROM ({NotificationQueries.SelectNotificationsOfCategory}) AS t
                          {searchWhere}
                      ) AS r
                      WHERE r.RowNumber >= @min AND r.RowNumber <= @max
                      ORDER BY r.RowNumber";
        }

        private static Notification ReadNotification(IDataReader reader)
        {
            var id = reader.GetInt32(reader.GetOrdinal("Id"));
            var category = reader.GetEnum<NotificationCategory>("Category");
            // The category decides the concrete type. Any other category throws with the row's id,
            // so one bad row fails the whole read.
            Notification notification = category switch
            {
                NotificationCategory.System => new SystemNotification
                {
                    EventType = reader.GetEnum<NotificationSystemType>("EventType"),
                    TaskId = reader.GetIntNullable("TaskId"),
                },
                NotificationCategory.User => new UserNotification
                {
                    CreatedByUserId = reader.GetIntNullable("CreatedByUserId"),
                    CreatedByUserLogin = reader.GetStringNullable("CreatedByUserLogin"),
                },
                _ => throw new InvalidOperationException($"Notification with id = {id} has incorrect category."),
            };
            var args = reader.GetStringNullable("MessageArgs");
            notification.Id = id;
            notification.Title = reader.GetStringNullable("Title");
            notification.Message = reader.GetStringNullable("Message");
            // Blank or missing MessageArgs become null rather than an empty array. Otherwise the
            // JSON written by InsertNotification is deserialized.
            notification.MessageArgs = string.IsNullOrWhiteSpace(args) ? null : JsonConvert.DeserializeObject<MessageArg[]>(args);
            // A NULL read flag counts as unread, and a NULL timestamp becomes DateTime's default
            // value.
            notification.IsReaden = reader.GetBooleanNullable("IsReaden") ?? false;
            notification.Importance = reader.GetEnum<NotificationImportance>("Importance");
            notification.Timestamp = reader.GetDateTimeNullable("Timestamp") ?? default(DateTime);
            return notification;
        }
    }
}
