/*
 * Runs the program's real data-access and service classes against one Firebird database, which
 * TestDatabase.Create builds once for the whole fixture. Rows written by one test remain for the
 * others, so each test seeds its own distinct ids, such as dev-alerts, the del- prefix and tasks
 * 901 and 902. CreateDatabase configures AppSettings with the connection string and installs the
 * provider before any test constructs a data-access object. Execute and Read open their own
 * connections, to seed rows and to check results with raw SQL, independently of the classes under
 * test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using Newtonsoft.Json;
using NUnit.Framework;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Ioc;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Dashboard;
using VELRITIX.DataAccess.Data.Device;
using VELRITIX.DataAccess.Data.DeviceSettings;
using VELRITIX.DataAccess.Data.JobAccounting;
using VELRITIX.DataAccess.Data.Reports;
using VELRITIX.DataAccess.Data.SmartDiscovery;
using VELRITIX.Manager.JobAccounting.Services;
using VELRITIX.Service.SmartDiscovery.Service;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// What the device jobs store, in a database of this fixture's own made by the
    /// program's scripts: smart discovery's history, device tags, the asset number, the warning
    /// level, the message board history and the report template list.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DeviceEditStoreTest
    {
        /// <summary>
        /// Shared by Execute and Read, and handed to the classes under test through AppSettings.
        /// </summary>
        private string _connectionString;
        /// <summary>
        /// Kept so that OneTimeTearDown can dispose it.
        /// </summary>
        private ServiceProvider _provider;

        [OneTimeSetUp]
        public void CreateDatabase()
        {
            // Runs once for the fixture; every test uses the same database.
            _connectionString = TestDatabase.Create("ndmdb_h34");
            var services = new ServiceCollection();
            services.Configure<AppSettings>(settings =>
            {
                settings.DatabaseSettings = TestDatabase.Settings;
                settings.ConnectionString = _connectionString;
            });
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            services.AddSingleton<IJobAccountingDataAccess, JobAccountingDataAccess>();
            // LINQ to Mocks: Get returns an ILanguageLocalizer mock for any key.
            services.AddSingleton(Mock.Of<ILocalizer>(localizer => localizer.Get(It.IsAny<string>()) == Mock.Of<ILanguageLocalizer>()));
            _provider = services.BuildServiceProvider();
            IoC.CreateIoC(InversionOfControl.Instance(_provider));
            // Two devices are seeded once and shared by every test; dev-on is the one the tag and
            // asset tests write to.
            Execute("INSERT INTO \"Device\" (\"device_id\", \"status\") VALUES ('dev-off', 5)", "INSERT INTO \"Device\" (\"device_id\", \"status\") VALUES ('dev-on', 9)");
        }

        [OneTimeTearDown]
        public void Dispose()
        {
            // Disposes the singletons the provider created.
            _provider.Dispose();
        }

        [Test]
        public void TheEndOfASmartDiscoveryCountsTheDevicesStillOffline()
        {
            var dataAccess = new SmartDiscoveryDataAccess();
            // Registers task 7 as an unresolved smart discovery with the value 1.
            dataAccess.AddSmartDiscoveryEntry(7, 1);
            var service = new SmartDiscoveryService(dataAccess, null, NullLogger<VELRITIX.Service.SmartDiscovery.Service.Abstract.ISmartDiscoveryService>.Instance);

            // Task 8 was never registered, so finishing it must leave task 7 untouched.
            service.UpdateResults(TaskFinished(8, OperationType.DiscoveryOfJalrovikDevices));
            // Task 7 finishes, but with a different operation type; the next assertion shows this
            // does not resolve it.
            service.UpdateResults(TaskFinished(7, OperationType.GetFunctionalityPolling));
            Assert.That(dataAccess.GetUnresolvedTaskIds(), Is.EqualTo(new[] { 7 }));
            // The matching operation type for task 7 resolves it.
            service.UpdateResults(TaskFinished(7, OperationType.DiscoveryOfJalrovikDevices));

            Assert.That(dataAccess.GetUnresolvedTaskIds(), Is.Empty);
            // The history row for task 7 holds an after count of 1, taken from the seeded devices.
            Assert.That(Read("SELECT \"after_count\" FROM \"SmartDiscoveryHistory\" WHERE \"task_id\" = 7"), Is.EqualTo(1));
        }

        [Test]
        public void ReplacedTagsAreStoredUnderTheDevice()
        {
            var dataAccess = new DeviceDataAccess();

            // The first Replace stores one tag, so the next call has something to replace.
            dataAccess.UpdateDeviceTags("dev-on", new[] { "old" }, (int)DeviceTagsOperationEnum.Replace);
            dataAccess.UpdateDeviceTags("dev-on", new[] { "alpha", "beta" }, (int)DeviceTagsOperationEnum.Replace);

            // The second Replace leaves only its own tags, stored together as a single JSON array
            // text; "old" is gone.
            Assert.That(Read("SELECT \"tag\" FROM \"DeviceTag\" WHERE \"device_id\" = 'dev-on'"), Is.EqualTo("[\"alpha\",\"beta\"]"));
        }

        [Test]
        public void AnAssetNumberIsStoredAsItWasSetOnTheDevice()
        {
            // The update reports success with true.
            Assert.That(new DeviceWorkerDataAccess().UpdateDeviceAssetNumber("dev-on", "A-1001"), Is.True);

            Assert.That(Read("SELECT \"asset_number\" FROM \"Device\" WHERE \"device_id\" = 'dev-on'"), Is.EqualTo("A-1001"));
        }

        [Test]
        public void TheWarningLevelStartsAtEightyAndTakesTheLevelsTheControllerAccepts()
        {
            // The second constructor argument is passed as null.
            var service = new JobAccountingService(NullLogger<JobAccountingService>.Instance, null);
            // Before any update, the level is read as 0.8.
            Assert.That(service.GetWarningLevel(), Is.EqualTo(0.8m));

            // WarningLevel60 is accepted and stored as 0.6.
            Assert.That(service.UpdateWarningLevel(WarningLevel.WarningLevel60), Is.True);
            Assert.That(service.GetWarningLevel(), Is.EqualTo(0.6m));
            // Unknown is rejected with false, and the stored 0.6 stays.
            Assert.That(service.UpdateWarningLevel(WarningLevel.Unknown), Is.False);
            Assert.That(service.GetWarningLevel(), Is.EqualTo(0.6m));
        }

        [Test]
        public void TheMessageBoardHistoryIsReplacedAndListed()
        {
            var dataAccess = new MessageBoardDataAccess();
            // A fixed send time makes the order of the listed items predictable; the second item
            // is one minute later.
            var sent = new DateTime(2026, 12, 14, 8, 0, 0);

            // Writes a first history, which the next call must replace completely.
            dataAccess.UpdateMessageHistory(new[] { new MessageBoardHistoryItem { Title = "old", Body = "", SendTime = sent } });
            Assert.That(dataAccess.UpdateMessageHistory(new[]
            {
                new MessageBoardHistoryItem { Title = "Toner order", Body = "Monday", SendTime = sent },
                new MessageBoardHistoryItem { Title = "Maintenance", Body = "", SendTime = sent.AddMinutes(1) }
            }), Is.True);

            // Expects only the second call's items, with the later SendTime first; "old" no longer
            // appears.
            Assert.That(dataAccess.GetMessageHistory().Select(item => (item.Title, item.Body)), Is.EqualTo(new[] { ("Maintenance", ""), ("Toner order", "Monday") }));
        }

        [Test]
        public void TheTemplateListAnswersATemplateOfASourceItDoesNotCount()
        {
            var dataAccess = new ReportsDataAccess();
            dataAccess.AddTemplate(Template("Counters", ReportSourceType.Device));
            // The literal 0 converts to ReportSourceType, giving a source value outside the named
            // ones.
            dataAccess.AddTemplate(Template("No source", 0));

            var page = dataAccess.GetTemplatesPage(new GetReportTemplatesRequest(), "en");

            // EquivalentTo ignores order. The Device template counts its one target, while the
            // source-0 template is still listed with a count of 0.
            Assert.That(page.ReportTemplates.Select(row => (row.ReportName, row.SourceCount)), Is.EquivalentTo(new[] { ("Counters", 1), ("No source", 0) }));
            // The total counts both templates.
            Assert.That(page.TotalTemplateCount, Is.EqualTo(2));
        }

        [Test]
        public void OnlyADeviceWhoseDeviceRowIsGoneIsDeleted()
        {
            // dev-live has both rows, dev-gone has only its DeviceBaseInfo row, and dev-never has
            // neither.
            Execute("INSERT INTO \"Device\" (\"device_id\") VALUES ('dev-live')", "INSERT INTO \"DeviceBaseInfo\" (\"device_id\") VALUES ('dev-live')",
                "INSERT INTO \"DeviceBaseInfo\" (\"device_id\") VALUES ('dev-gone')");
            var dataAccess = new DeviceDataAccess();

            // Only a base-info row without a Device row counts as deleted; an id with no rows at
            // all does not.
            Assert.That(new[] { "dev-live", "dev-gone", "dev-never" }.Select(dataAccess.IsDeviceDeleted), Is.EqualTo(new[] { false, true, false }));
        }

        [Test]
        public void EveryOpenAlertIsReadBesideTheAskedNumberOfCompletedOnes()
        {
            var dataAccess = new DeviceAlertDataAccess();
            // Every alert shares the same group and index and differs only in code.
            DeviceAlert Alert(AlertCode code) => new DeviceAlert
            {
                SeverityLevel = AlertSeverityLevel.Warning, TrainingLevel = AlertTrainingLevel.Untrained, Group = AlertGroup.MarkerSupplies, GroupIndex = 1, Code = code,
                Description = "Toner", ReceiveTime = DateTime.Now
            };
            // Stores two open alerts.
            dataAccess.MergeAlerts("dev-alerts", new MergeAlertResult { NewCurrentAlerts = { Alert(AlertCode.CoverOpen), Alert(AlertCode.MarkerTonerEmpty) } });
            // Marks both of them completed.
            dataAccess.SetAllCompletedDeviceAlerts("dev-alerts");
            // Merges three open alerts, so the device now has three open alerts and two completed
            // ones.
            dataAccess.MergeAlerts("dev-alerts", new MergeAlertResult { NewCurrentAlerts = { Alert(AlertCode.CoverOpen), Alert(AlertCode.MarkerTonerEmpty), Alert(AlertCode.MarkerTonerAlmostEmpty) } });

            // Get with 1 returns every open alert plus one completed alert: 3 open + 1 of the 2
            // completed = 4.
            Assert.That(dataAccess.Get("dev-alerts", 1).Select(alert => alert.IsCompleted), Is.EquivalentTo(new[] { false, false, false, true }));
        }

        [Test]
        public void TheAverageProgressOfTheRunningTasksIsTheMeanOfTheirAverages()
        {
            // Task 901 averages 50 over two operations, task 902 80 over one.
            Execute("INSERT INTO \"Tasks\" (\"task_id\", \"isPersistent\", \"status_id\") VALUES (901, 1, 1)", "INSERT INTO \"Tasks\" (\"task_id\", \"isPersistent\", \"status_id\") VALUES (902, 1, 4)",
                "INSERT INTO \"Operations\" (\"task_id\", \"operation_progress\") VALUES (901, 40)", "INSERT INTO \"Operations\" (\"task_id\", \"operation_progress\") VALUES (901, 60)",
                "INSERT INTO \"Operations\" (\"task_id\", \"operation_progress\") VALUES (902, 80)");
            // Only the database rows are read here; the two injected data accesses are empty
            // mocks.
            var dataAccess = new DashboardDataAccess(Mock.Of<IDeviceDataAccess>(), Mock.Of<IViewDataAccess>(), NullLogger<IDashboardDataAccess>.Instance);

            // (50 + 80) / 2 = 65, whereas a mean taken over all three operations would give (40 +
            // 60 + 80) / 3 = 60.
            Assert.That(dataAccess.GetAverageTaskProgress(), Is.EqualTo(65));
        }

        [Test]
        public void ADeviceWhoseFirmwareVersionsAreShorterThanSixCharactersIsGroupedByThem()
        {
            // The system firmware has five characters and the engine firmware is empty.
            Execute("INSERT INTO \"Device\" (\"device_id\", \"status\") VALUES ('dev-fw', 9)",
                "INSERT INTO \"DeviceBaseInfo\" (\"device_id\", \"model_name\") VALUES ('dev-fw', 'Jalrovik 4000ci')",
                "INSERT INTO \"DeviceFirmware\" (\"device_id\", \"system_firmware\", \"engine_firmware\") VALUES ('dev-fw', '2S4_2', '')");

            var groups = new DeviceDataAccess().GetDeviceGroupedBaseInfo(new[] { "dev-fw" });

            // Expects a single group holding only dev-fw, named after the model name rather than
            // after a firmware string.
            Assert.That(groups.Select(group => (group.GroupName, string.Join(",", group.Devices.Select(device => device.DeviceId)))), Is.EqualTo(new[] { ("Jalrovik", "dev-fw") }));
        }

        [Test]
        public void TwoHundredDevicesAreDeletedTogether()
        {
            // Ids del-0 through del-199.
            var ids = Enumerable.Range(0, 200).Select(i => "del-" + i).ToArray();
            // One INSERT per id, all sent through a single connection by Execute.
            Execute(ids.Select(id => $"INSERT INTO \"Device\" (\"device_id\", \"status\") VALUES ('{id}', 9)").ToArray());

            // A single call deletes all 200 devices and reports true.
            Assert.That(new DeviceDataAccess().DeleteDevicesById(ids), Is.True);

            // STARTING WITH is Firebird's prefix match, so the count covers every del- row.
            Assert.That(Read("SELECT COUNT(*) FROM \"Device\" WHERE \"device_id\" STARTING WITH 'del-'"), Is.EqualTo(0));
        }

        [Test]
        public void ATemplateSearchForAFrequencyNoNameHasFindsNoTemplate()
        {
            // Searches the Frequency column for a value that no frequency name contains.
            var page = new ReportsDataAccess().GetTemplatesPage(new GetReportTemplatesRequest { SearchColumn = TemplateGridColumns.Frequency, SearchValue = "zzz" }, "en");

            // Nothing matches, so the total is 0.
            Assert.That(page.TotalTemplateCount, Is.EqualTo(0));
        }

        /// <summary>
        /// Fills every field with fixed values, so only the name and the source type vary between
        /// templates; the single target is dev-on.
        /// </summary>
        private static ReportTemplateDbModel Template(string name, ReportSourceType source)
        {
            return new ReportTemplateDbModel
            {
                TemplateName = name, ReportName = name, ReportTemplateType = ReportTemplateType.DeviceCounters, RangeType = ReportRangeType.LatestDate,
                RangeParameters = new ReportRangeParameters(), ReportFrequency = ReportFrequency.OnDemand, FileFormat = ReportFileFormat.CSV,
                SourceType = source, TargetIds = new[] { "dev-on" }, Recepients = Array.Empty<string>(), IsEnabled = true, CreateBy = "admin"
            };
        }

        private static ApplicationEvent TaskFinished(int taskId, OperationType operation)
        {
            var model = new TempTaskFinishedEventModel { TaskId = taskId, OperationTypes = new List<OperationType> { operation } };
            // The finish model travels as Json.NET text in EventArgs.Value, under the
            // TempTaskFinished event type.
            return new ApplicationEvent { EventType = ApplicationEventType.TempTaskFinished, EventArgs = new ApplicationEventArgs { Value = JsonConvert.SerializeObject(model) } };
        }

        /// <summary>
        /// Runs the statements in order over one connection, so an earlier statement's rows exist
        /// by the time a later one runs.
        /// </summary>
        private void Execute(params string[] statements)
        {
            using var connection = new FbConnection(_connectionString);
            connection.Open();
            foreach (var statement in statements)
            {
                using var command = new FbCommand(statement, connection);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of the first row. NUnit's Is.EqualTo compares numbers across
        /// boxed types, so a COUNT of another integer type still equals 0.
        /// </summary>
        private object Read(string query)
        {
            using var connection = new FbConnection(_connectionString);
            connection.Open();
            using var command = new FbCommand(query, connection);
            return command.ExecuteScalar();
        }
    }
}
