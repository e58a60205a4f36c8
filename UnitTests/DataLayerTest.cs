/*
 * Tests the Firebird data layer against the fixture's own database, created once for the whole
 * fixture. Before every test, SetUp installs a container carrying the connection string and
 * empties the tables the tests write, so each test starts without rows. The data access classes
 * are used through their parameterless constructors, which read the connection from that
 * container. The private Execute, Scalar and Column helpers open their own raw FbConnection to set
 * up rows and to check results without going through the code under test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Extensions.DependencyInjection;
using Moq;
using NUnit.Framework;
using OBROVIK.DataAccess.Data.AuditLog;
using OBROVIK.DataAccess.Data.AuditLog.Models;
using OBROVIK.DataAccess.Data.Clustering;
using OBROVIK.DataAccess.Data.Notifications;
using OBROVIK.DataAccess.Data.System;
using OBROVIK.DataAccess.Data.Users;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.AuditLogCore.Abstract;
using OBROVIK.Utility.AuditLogCore.Factory;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.Notifications.Service.User;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Ioc;
using VELRITIX.DataAccess.DbManager;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The data layer's rules (parameters, paging and filtering, list parameters, transactions)
    /// against the Firebird server on this machine, in a database of this fixture's own that the
    /// program's database manager creates. The data-access classes find the database the way the
    /// program lets them: through IOptions&lt;AppSettings&gt; in the container.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DataLayerTest
    {
        private static readonly DatabaseSettings Settings = TestDatabase.Settings;

        /// <summary>
        /// Static so the static helpers at the bottom can use it; assigned once in OneTimeSetUp.
        /// </summary>
        private static string connectionString;

        [OneTimeSetUp]
        public void CreateDatabase()
        {
            connectionString = TestDatabase.Create("ndmdb_ts");
        }

        [SetUp]
        public void InstallContainer()
        {
            // As Program.Main does: AppSettings configured in the service collection, then the
            // built provider installed as the process container (other fixtures replace it).
            var services = new ServiceCollection();
            services.Configure<AppSettings>(settings =>
            {
                settings.DatabaseSettings = Settings;
                settings.ConnectionString = connectionString;
            });
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));

            // Runs after the container is installed and removes rows from every table these tests
            // write, so counts and orderings below see only the current test's data.
            Execute("DELETE FROM \"Configuration\"", "DELETE FROM \"AuditLog\"", "DELETE FROM \"InboxNotifications\"", "DELETE FROM \"Notifications\"",
                "DELETE FROM \"SystemNotifications\"", "DELETE FROM \"UserNotifications\"", "DELETE FROM \"User\"");
        }

        [Test]
        public void DataAccessRefusesToRunBeforeTheDatabaseIsReady()
        {
            // Program.Main leaves the connection string null while the database is not ready.
            var services = new ServiceCollection();
            // Only DatabaseSettings is configured, which leaves ConnectionString null.
            services.Configure<AppSettings>(settings => settings.DatabaseSettings = Settings);
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));

            // The data access must throw InvalidOperationException on its first query instead of
            // trying to connect with a null string.
            Assert.That(() => new SystemConfigurationDataAccess().GetValue("key"), Throws.InvalidOperationException);
        }

        [Test]
        public void StoredValuesTravelAsParametersAndAreUpdatedInPlace()
        {
            var configuration = new SystemConfigurationDataAccess();
            const string key = "it's a \"key\"";
            // The key holds both kinds of quote, and the value ends in a statement terminator and
            // a comment. Spliced into SQL text, either would break the statement or delete rows,
            // so reading them back unchanged proves they travel as parameters.
            const string value = "'); DELETE FROM \"Configuration\"; --";

            configuration.SetValue(key, "first");
            configuration.SetValue(key, value);
            // The second SetValue on the same key must update its row, and a null value still
            // creates one; the count of 2 is that key plus "other". An explicit null and a missing
            // key both read as null.
            configuration.SetValue("other", (string)null);

            Assert.That(configuration.GetValue(key), Is.EqualTo(value));
            Assert.That(configuration.GetValue("other"), Is.Null);
            Assert.That(configuration.GetValue("missing"), Is.Null);
            Assert.That(Scalar("SELECT COUNT(*) FROM \"Configuration\""), Is.EqualTo(2));
        }

        [Test]
        public void ParameterValuesKeepTheirTypes()
        {
            // Built directly from settings and connection string, bypassing the container.
            using var controller = DatabaseFactory.CreateController(Settings, connectionString);
            // The milliseconds show that the round trip keeps fractions of a second.
            var moment = new DateTime(2026, 3, 4, 5, 6, 7, 890);

            // An enum parameter is sent as its number: DayOfWeek.Friday is 5. A null parameter
            // arrives as SQL NULL, so COALESCE returns its fallback text.
            Assert.That(controller.ExecuteScalar("SELECT CAST(@v AS INTEGER) FROM RDB$DATABASE", controller.CreateParameter("v", DayOfWeek.Friday)), Is.EqualTo(5));
            Assert.That(controller.ExecuteScalar("SELECT COALESCE(CAST(@v AS VARCHAR(10)), 'was null') FROM RDB$DATABASE", controller.CreateParameter("v", null)), Is.EqualTo("was null"));
            Assert.That(controller.ExecuteScalar("SELECT CAST(@v AS TIMESTAMP) FROM RDB$DATABASE", controller.CreateParameter("v", moment)), Is.EqualTo(moment));
        }

        [Test]
        public void AuditLogsAreFilteredByTheirTimeWindow()
        {
            var auditLog = new AuditLogDataAccess();
            var start = new DateTime(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            auditLog.AddAuditLog(new AuditLogInfo { timeStamp = start.AddSeconds(-1), eventType = EventType.LOGIN_REQUEST, outcome = Outcome.SUCCESS, userName = "before" });
            auditLog.AddAuditLog(new AuditLogInfo { timeStamp = start, eventType = EventType.LOGIN_ATTEMPT, outcome = Outcome.FAILURE, userName = null, description = "at start" });
            auditLog.AddAuditLog(new AuditLogInfo { timeStamp = start.AddHours(1), eventType = EventType.LOGIN_REQUEST, outcome = Outcome.SUCCESS, userName = "at end" });

            // Trace: the row one second before start is excluded, the row at start is included,
            // and the row exactly one hour later is excluded, so the window includes its lower
            // bound and excludes its upper one.
            var window = auditLog.GetAuditLogs(start, start.AddHours(1));

            Assert.That(window.Select(l => l.description), Is.EqualTo(new[] { "at start" }));
            Assert.That(window[0].eventType, Is.EqualTo(EventType.LOGIN_ATTEMPT));
            Assert.That(window[0].outcome, Is.EqualTo(Outcome.FAILURE));
            // A null user name must come back as null, not as an empty string.
            Assert.That(window[0].userName, Is.Null);
            Assert.That(window[0].timeStamp, Is.EqualTo(start));
            // Deletes the rows older than start, here only the one a second before it, so the
            // count is 1; the later read up to a day on returns the other two, oldest first.
            Assert.That(auditLog.DeleteAuditLogs(start), Is.EqualTo(1));
            Assert.That(auditLog.GetAuditLogs(start.AddDays(1)).Select(l => l.description ?? l.userName), Is.EqualTo(new[] { "at start", "at end" }));
        }

        [Test]
        public void AuditEventsAreReadUnderTheNamesTheyWereWrittenWith()
        {
            var auditLog = new AuditLogDataAccess();
            // The manager's own event and outcome enums must be stored under names that the data
            // layer's EventType and Outcome read back: CreateUser with Success becomes CreateUser
            // with Outcome.SUCCESS.
            var manager = new AuditLogManager(auditLog, null, Mock.Of<IAuditEmailSender>());

            manager.WriteEvent("admin", AuditEventType.CreateUser, AuditOutcome.Success, "first");
            manager.WriteEvent("admin", AuditEventType.DeleteUser, AuditOutcome.Failure, "second");

            // Reading up to one minute from now catches both rows just written; ordering by
            // description makes the comparison independent of timestamps that may be equal.
            var read = auditLog.GetAuditLogs(DateTime.UtcNow.AddMinutes(1)).OrderBy(l => l.description).ToList();
            Assert.That(read.Select(l => (l.eventType.ToString(), l.outcome, l.userName, l.description)),
                Is.EqualTo(new[] { ("CreateUser", Outcome.SUCCESS, "admin", "first"), ("DeleteUser", Outcome.FAILURE, "admin", "second") }));
        }

        [Test]
        public void NotificationsArePagedSortedAndSearchedPerUserAndCategory()
        {
            Execute("INSERT INTO \"User\" (\"user_id\", \"login\") VALUES (1, 'admin')", "INSERT INTO \"User\" (\"user_id\", \"login\") VALUES (2, 'operator')");
            var notifications = new NotificationDataAccess();
            var start = new DateTime(2026, 2, 1, 0, 0, 0, DateTimeKind.Utc);
            // System notifications are added out of order, at start plus 3, 1, 5, 2 and 4 minutes,
            // so any ordering the asserts see comes from the query, not from insertion order.
            foreach (var i in new[] { 3, 1, 5, 2, 4 })
            {
                notifications.AddNotification(new SystemNotification { Title = "system " + i, Importance = NotificationImportance.Info, Timestamp = start.AddMinutes(i) });
            }

            // Users 1 and 2 exist before this add; user 1's unread count of 6 below shows that
            // every notification, including this one by user 2, lands in user 1's inbox.
            notifications.AddNotification(new UserNotification { Title = "system 6 by a user", CreatedByUserId = 2, Timestamp = start.AddMinutes(6) });

            // Sorted by title, page 2 with two items skips system 1 and system 2 and yields system
            // 3 and system 4.
            var byTitle = new NotificationFilter { Sort = new NotificationSortFilter { Column = "title" }, Page = new NotificationPageFilter { Number = 2, Items = 2 } };
            var newestFirst = new NotificationFilter { Page = new NotificationPageFilter { Number = 1, Items = 2 } };
            var search = new NotificationFilter { Search = new NotificationSearchFilter { Column = NotificationSearchColumn.Name, Text = "5" } };
            var byLogin = new NotificationFilter { Search = new NotificationSearchFilter { Column = NotificationSearchColumn.Username, Text = "oper" } };

            Assert.That(notifications.GetSystemNotifications(1, byTitle).Select(n => n.Title), Is.EqualTo(new[] { "system 3", "system 4" }));
            // With no sort the default is newest first, so page 1 gives system 5 then system 4;
            // the user notification at plus 6 minutes is not returned by GetSystemNotifications.
            Assert.That(notifications.GetSystemNotifications(2, newestFirst).Select(n => n.Title), Is.EqualTo(new[] { "system 5", "system 4" }));
            Assert.That(notifications.GetSystemNotifications(1, search).Select(n => n.Title), Is.EqualTo(new[] { "system 5" }));
            // The Username search matches on the creator's login, so "oper" finds the notification
            // that user 2 created and fills in CreatedByUserLogin.
            Assert.That(notifications.GetUserNotifications(1, byLogin).Select(n => n.CreatedByUserLogin), Is.EqualTo(new[] { "operator" }));
            // User 3 does not exist and has no inbox entries, so a null filter yields an empty
            // list.
            Assert.That(notifications.GetSystemNotifications(3, null), Is.Empty);
            Assert.That(notifications.GetUnreadNotificationsCount(1), Is.EqualTo(6));
        }

        [Test]
        public void ANotificationOutsideTheUsersInboxIsNotFound()
        {
            Execute("INSERT INTO \"User\" (\"user_id\", \"login\") VALUES (1, 'admin')");
            var notifications = new NotificationDataAccess();
            // Only user 1 exists when this is added, so only user 1's inbox gets an entry, and
            // reading it as user 2 throws NotificationNotFoundException.
            var id = notifications.AddNotification(new SystemNotification { Title = "only for user 1" });

            Assert.That(notifications.GetNotification(id, 1).Title, Is.EqualTo("only for user 1"));
            Assert.That(() => notifications.GetNotification(id, 2), Throws.InstanceOf<NotificationNotFoundException>());
        }

        [Test]
        public void AUserIsStoredFoundByLoginAndKeepsThePasswordWhenEditedWithoutOne()
        {
            var users = new UsersDataAccess();
            // The apostrophe in the login and the null first name exercise parameter handling;
            // PasswordExpiration is never set and must read back as null.
            var id = users.Create(new User { Login = "o'brien", Pass = "hash", Role = UserRoles.Admin, IsUserLocked = true, FirstName = null });

            var stored = users.Get("o'brien");
            // Pass is cleared before Edit, yet the later read still returns "hash", so a null
            // password leaves the stored one unchanged while FirstName is updated.
            stored.Pass = null;
            stored.FirstName = "Pat";

            Assert.That(stored.UserId, Is.EqualTo(id).And.GreaterThan(0));
            Assert.That(stored.Role, Is.EqualTo(UserRoles.Admin));
            Assert.That(stored.IsUserLocked, Is.True);
            Assert.That(stored.PasswordExpiration, Is.Null);
            Assert.That(users.Edit(stored), Is.EqualTo(1));
            Assert.That(users.Get(id).Pass, Is.EqualTo("hash"));
            Assert.That(users.Get(id).FirstName, Is.EqualTo("Pat"));
        }

        [Test]
        public void ClusterInstancesAreHaltedAndReadByTheirIdList()
        {
            // ClusterInstances is not part of SetUp's cleanup, so this test empties it itself.
            Execute("DELETE FROM \"ClusterInstances\"");
            foreach (var id in new[] { "one", "two", "three" })
            {
                Execute($"INSERT INTO \"ClusterInstances\" (\"instance_id\", \"protocol\", \"ip_address\", \"master_port\", \"replica_port\", \"is_halted\") VALUES ('{id}', 'https', '127.0.0.1', 9191, 9193, 0)");
            }

            var clustering = new ClusteringDataAccess();

            // After HaltInstance on one and three, GetInstanceList returns only two, while
            // GetInstanceInfo still finds both by id in any order; an empty id list changes
            // nothing and reports false.
            Assert.That(clustering.HaltInstance(new[] { "one", "three" }, false), Is.True);
            Assert.That(clustering.GetInstanceList().Select(i => i.InstanceId), Is.EqualTo(new[] { "two" }));
            Assert.That(clustering.GetInstanceInfo(new[] { "three", "one" }).Select(i => i.InstanceId), Is.EquivalentTo(new[] { "one", "three" }));
            Assert.That(clustering.HaltInstance(new string[0], true), Is.False);
        }

        [Test]
        public void ListParametersExpandIntoOneParameterPerValue()
        {
            foreach (var key in new[] { "a", "b", "c" })
            {
                Execute($"INSERT INTO \"Configuration\" (\"key\", \"value\") VALUES ('{key}', 'v')");
            }

            using var controller = DatabaseFactory.CreateController(Settings, connectionString);
            const string query = "SELECT \"key\" FROM \"Configuration\" WHERE \"value\" = @value AND \"key\" IN (@keys) ORDER BY \"key\"";
            var first = new[] { controller.CreateParameter("value", "v") };

            // Rewrites IN (@keys) into one parameter per value and keeps the earlier value
            // parameter; for c and a the query returns a then c because of its ORDER BY.
            var two = BaseDbParamsHelper.CreateListParams(controller, new object[] { "c", "a" }, "@keys", query, first);
            // With no values, the rewritten query must run and match no rows rather than fail.
            var none = BaseDbParamsHelper.CreateListParams(controller, new object[0], "@keys", query, first);

            Assert.That(controller.SelectMultiple(two.Query, two.ParametersArray, r => r.GetString(0)), Is.EqualTo(new[] { "a", "c" }));
            Assert.That(controller.SelectMultiple(none.Query, none.ParametersArray, r => r.GetString(0)), Is.Empty);
        }

        [Test]
        public void WorkIsKeptOnlyWhenCommitted()
        {
            const string insert = "INSERT INTO \"Configuration\" (\"key\", \"value\") VALUES (@key, 'v')";
            using (var controller = DatabaseFactory.CreateController(Settings, connectionString))
            {
                // Trace: the first insert is rolled back, the second committed, and the third is
                // still in an open transaction when the controller is disposed; the final read
                // sees only "committed", so disposing discards open work.
                controller.BeginTransaction();
                controller.ExecuteNonQuery(insert, controller.CreateParameter("key", "rolled back"));
                controller.Rollback();
                controller.BeginTransaction();
                controller.ExecuteNonQuery(insert, controller.CreateParameter("key", "committed"));
                controller.Commit();
                controller.BeginTransaction();
                controller.ExecuteNonQuery(insert, controller.CreateParameter("key", "left open"));
                // A transaction begun inside it joins it: its commit does not end the outer one.
                controller.BeginTransaction();
                controller.Commit();
            }

            Assert.That(Column("SELECT \"key\" FROM \"Configuration\""), Is.EqualTo(new[] { "committed" }));
        }

        [Test]
        public void AFailedStatementUndoesTheWholeNotification()
        {
            Execute("INSERT INTO \"User\" (\"user_id\", \"login\") VALUES (1, 'admin')");
            FbConnection.ClearAllPools();
            // Pools are cleared around both ALTER TABLE statements so that no pooled connection
            // still has the table in use while its definition changes.
            Execute("ALTER TABLE \"UserNotifications\" ADD CONSTRAINT \"TS_NOT_99\" CHECK (\"created_by_user_id\" <> 99)");
            try
            {
                var rejected = new UserNotification { Title = "t", CreatedByUserId = 99 };
                // The constraint makes only the UserNotifications insert fail; the zero counts
                // below show that nothing is left in Notifications or InboxNotifications, so the
                // add is undone as a whole.
                Assert.That(() => new NotificationDataAccess().AddNotification(rejected), Throws.InstanceOf<FbException>());
            }
            finally
            {
                FbConnection.ClearAllPools();
                // Dropped in finally so a failed assertion does not leave the constraint for later
                // tests.
                Execute("ALTER TABLE \"UserNotifications\" DROP CONSTRAINT \"TS_NOT_99\"");
            }

            Assert.That(Scalar("SELECT COUNT(*) FROM \"Notifications\""), Is.EqualTo(0));
            Assert.That(Scalar("SELECT COUNT(*) FROM \"InboxNotifications\""), Is.EqualTo(0));
        }

        /// <summary>
        /// Runs the statements in order on one connection opened for this call; they take no
        /// parameters, so callers write values into the SQL text.
        /// </summary>
        private static void Execute(params string[] statements)
        {
            using var connection = new FbConnection(connectionString);
            connection.Open();
            foreach (var sql in statements)
            {
                using var command = new FbCommand(sql, connection);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Converts the first column of the first row to int, so COUNT results compare equal to int
        /// literals whatever numeric type the provider returns.
        /// </summary>
        private static object Scalar(string sql)
        {
            using var connection = new FbConnection(connectionString);
            connection.Open();
            using var command = new FbCommand(sql, connection);
            return Convert.ToInt32(command.ExecuteScalar());
        }

        /// <summary>
        /// Reads the first column of every row as a string, in the order the server returns them.
        /// </summary>
        private static List<string> Column(string sql)
        {
            using var connection = new FbConnection(connectionString);
            connection.Open();
            using var command = new FbCommand(sql, connection);
            using var reader = command.ExecuteReader();
            var values = new List<string>();
            while (reader.Read())
            {
                values.Add(reader.GetString(0));
            }

            return values;
        }
    }
}
