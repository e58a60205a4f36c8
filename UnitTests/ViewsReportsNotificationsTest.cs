/*
 * Integration tests that run the program's data-access classes and services against a real
 * Firebird database. The database is built once per fixture by TestDatabase.Create, and results
 * are checked either through the classes' own read-back methods or with raw SQL through Scalar.
 * Before each test, a new service provider holding the Firebird settings, this database's
 * connection string, a view data access, a task manager mock and a localizer is installed as the
 * global IoC instance, so any code that looks up services through IoC sees this database. All
 * tests share one database that is never cleared between them. For that reason several assertions
 * compare against live counts or pick rows by names unique to the test, and the fixture is
 * NonParallelizable.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using NUnit.Framework;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.DeviceListView;
using VELRITIX.DataAccess.Data.MapView;
using VELRITIX.DataAccess.Data.NotificationTemplates;
using VELRITIX.DataAccess.Data.Polling;
using VELRITIX.DataAccess.Data.Reports;
using VELRITIX.Service.MapView.Services;
using VELRITIX.Service.Notifications.Services;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.ViewModels.Node;
using VELRITIX.Utility.DomainModel.MapView;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using VELRITIX.Utility.DomainModel.Notifications.Device.Enum;
using VELRITIX.Utility.DomainModel.Polling;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// Views (082 over 052), custom report templates (077), maps (027), notification templates
    /// (075) and polling settings (057) on a database of this fixture's own that the program's
    /// database manager creates with its scripts and migrations.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ViewsReportsNotificationsTest
    {
        /// <summary>
        /// Set once by CreateDatabase, then read by every test's container setup and by Scalar.
        /// </summary>
        private static string connectionString;

        [OneTimeSetUp]
        public void CreateDatabase()
        {
            // Drops any earlier database of this name and builds a new one with the program's
            // schema, so each run starts from the same initial rows, such as the view with id 1
            // that TheDefaultViewInItsBuiltInFolderIsNotDeleted relies on.
            connectionString = TestDatabase.Create("ndmdb_i21");
        }

        [SetUp]
        public void InstallContainer()
        {
            // Built anew for every test, so each test gets a fresh task manager mock and localizer
            // rather than ones carried over from the previous test.
            var services = new ServiceCollection();
            services.AddLogging();
            // Any AppSettings options resolved from this provider carry the shared Firebird
            // settings and this fixture's connection string.
            services.Configure<AppSettings>(settings =>
            {
                settings.DatabaseSettings = TestDatabase.Settings;
                settings.ConnectionString = connectionString;
            });
            services.AddSingleton<IViewDataAccess, ViewDataAccess>();
            // A loose mock whose members return default values, for code that needs a task manager
            // in tests that don't check it.
            services.AddSingleton(new Mock<ITaskManagerClient>().Object);
            services.AddSingleton<ILocalizer>(new Localizer());
            // Replaces the provider installed for the previous test.
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
        }

        [Test]
        public void AFolderAtTheRootAndItsViewAreStoredEditedListedAndDeleted()
        {
            var views = new ViewDataAccess();
            // A null parent puts the folder at the root; the returned id is used both as the
            // view's folder and in the position query.
            var folderId = views.AddFolder("Office", null);
            var view = new DynamicViewModel
            {
                Name = "Colour",
                Columns = new[] { ColumnsTypes.IPAddress },
                Constraint = new Constraint { Filters = new[] { new Filter<ColumnsTypes> { Property = ColumnsTypes.Modelname, Condition = Condition.Equal, Value = "M" } } }
            };

            // AddView gives the new id as a nullable value, which the edit and the two deletes
            // below depend on.
            view.Id = views.AddView(view, folderId);
            view.Name = "Colour 2";

            // After the root folder of the default view.
            Assert.That(Scalar("SELECT \"position\" FROM \"ViewTree\" WHERE \"folder_id\" = " + folderId), Is.EqualTo(2));
            Assert.That(view.Id, Is.Not.Null);
            // Saves the renamed view in the same folder; the listing below then expects one node
            // named Colour 2, so the edit replaced the view rather than adding a second one.
            Assert.That(views.EditDynamicView(view, folderId), Is.True);
            var office = views.GetFolders().OfType<FolderNode>().Single(f => f.Id == folderId);
            Assert.That(office.Nodes.Select(n => n.Name), Is.EqualTo(new[] { "Colour 2" }));
            // The first delete removes the view and reports true; the second finds nothing left
            // with that id and reports false.
            Assert.That(new global::VELRITIX.Service.View.Services.ViewService().DeleteView(view.Id.Value), Is.True);
            Assert.That(new global::VELRITIX.Service.View.Services.ViewService().DeleteView(view.Id.Value), Is.False);
        }

        [Test]
        public void ACustomReportTemplateIsStoredUnderItsNewId()
        {
            var reports = new ReportsDataAccess();

            // An empty column list is enough for the row to be stored and read back by its
            // returned id.
            var id = reports.AddCustomTemplate(new CustomReportTemplate { Name = "Counters", Columns = new() });

            Assert.That(reports.GetCustomTemplate(id).Name, Is.EqualTo("Counters"));
        }

        [Test]
        public void AReportTemplateWithoutRangeParametersIsStored()
        {
            var reports = new ReportsDataAccess();

            // A LatestDate range with no start or end date set, on demand, with empty target and
            // recipient arrays.
            var id = reports.AddTemplate(new ReportTemplateDbModel
            {
                TemplateName = "Latest", ReportName = "Latest", ReportTemplateType = ReportTemplateType.DeviceCounters, RangeType = ReportRangeType.LatestDate,
                ReportFrequency = ReportFrequency.OnDemand, FileFormat = ReportFileFormat.CSV, TargetIds = Array.Empty<string>(), Recepients = Array.Empty<string>(), CreateBy = "admin"
            });

            Assert.That(reports.GetTemplateProperties(id).ReportName, Is.EqualTo("Latest"));
        }

        [Test]
        public async Task ADailyTemplateKeepsItsNewTaskWhenItsOldOneCannotBeDeleted()
        {
            // The task manager fails to delete the old task 21 after the edited template is saved.
            var tasks = new Mock<ITaskManagerClient>();
            // The first ScheduleTask call, made when the template is added, returns task 21; the
            // second, made by the edit, returns task 22.
            tasks.SetupSequence(t => t.ScheduleTask(It.IsAny<ScheduleTaskRequest>())).ReturnsAsync(21).ReturnsAsync(22);
            // Only DeleteTask(21) is set to throw; deleting any other id falls back to the mock's
            // default result.
            tasks.Setup(t => t.DeleteTask(21)).ThrowsAsync(new System.Net.Http.HttpRequestException());
            var service = new global::VELRITIX.Service.Reports.Services.ReportsService(new ReportsDataAccess(), tasks.Object, NullLogger<global::VELRITIX.Service.Reports.Services.ReportsService>.Instance);
            // A local function, so add and edit each get their own identical template instance.
            ReportTemplateDbModel Daily() => new ReportTemplateDbModel
            {
                TemplateName = "Daily", ReportName = "Daily", ReportTemplateType = ReportTemplateType.DeviceCounters, RangeType = ReportRangeType.LatestDate, ReportFrequency = ReportFrequency.Daily,
                ReportScheduleSettings = new ReportScheduleSettings { Hour = 3 }, FileFormat = ReportFileFormat.CSV, TargetIds = Array.Empty<string>(), Recepients = Array.Empty<string>()
            };
            // Adding schedules task 21 and stores the template under the returned id.
            var id = await service.AddScheduleReport(Daily(), "admin", "en");

            // The edit is expected to throw once deleting task 21 fails. The next two lines then
            // check that the stored template already points at task 22 and that task 22 was not
            // deleted.
            Assert.ThrowsAsync<global::VELRITIX.Utility.DomainModel.Reports.Templates.Exceptions.ReportTemplateNotFoundException>(() => service.EditScheduleReport(id, Daily(), "admin", "en"));
            Assert.That(new ReportsDataAccess().GetTemplateProperties(id).TaskId, Is.EqualTo(22));
            tasks.Verify(t => t.DeleteTask(22), Times.Never());

            // Its task 22 finishes: the next run is task 23, and the finished one cannot be deleted.
            tasks.Setup(t => t.ScheduleTask(It.IsAny<ScheduleTaskRequest>())).ReturnsAsync(23);
            // Now deleting the finished task 22 fails in the same way.
            tasks.Setup(t => t.DeleteTask(22)).ThrowsAsync(new System.Net.Http.HttpRequestException());
            // The task definition the service reads back for task 22: an interval schedule with
            // one report generator operation.
            var run = new ScheduleTaskRequest { Schedule = TaskTrigger.Interval, Operations = new() { new Operation { Type = OBROVIK.Utility.DomainModel.Service.OperationType.ReportGenerator, Parameters = "admin" } } };
            // Details of task 22 as fetched when its finish event arrives, with the template's id
            // as the target.
            tasks.Setup(t => t.GetTaskDetailsWithResult(22)).ReturnsAsync(new TaskDetailsResult { TaskDetails = new()
            {
                TaskId = 22, TaskType = TaskType.ReportScheduler, JsonDefinitions = Newtonsoft.Json.JsonConvert.SerializeObject(run), Targets = new() { new OperationTarget { Target = id.ToString() } }
            } });

            // The finish event carries the task id as JSON in EventArgs.Value. As with the edit,
            // the failed delete ends in ReportTemplateNotFoundException, and the lines after check
            // that the template was still moved to task 23.
            Assert.ThrowsAsync<global::VELRITIX.Utility.DomainModel.Reports.Templates.Exceptions.ReportTemplateNotFoundException>(() => service.HandleTaskFinish(new OBROVIK.Utility.DomainModel.Event.ApplicationEvent { EventArgs = new() { Value = "{\"taskId\":22}" } }));
            Assert.That(new ReportsDataAccess().GetTemplateProperties(id).TaskId, Is.EqualTo(23));
            // The new task must survive the failure, so task 23 is never deleted.
            tasks.Verify(t => t.DeleteTask(23), Times.Never());
        }

        [Test]
        public void TheReportListWithEmptySearchListsIsNotFiltered()
        {
            // Empty collection expressions for all three search lists.
            var page = new ReportsDataAccess().GetReports(new GetReportRequest { PageNumber = 1, ItemsPerPage = 10, SearchColumns = [], SearchValues = [], Conditions = [] }, "en");

            // Compared with a live count of the Reports table, since other tests in this fixture
            // insert report rows too.
            Assert.That(page.TotalCount, Is.EqualTo(Scalar("SELECT COUNT(*) FROM \"Reports\"")));
        }

        [Test]
        public void AnEndsWithFilterOfTheReportListFindsAReportWhoseSizeEndsSo()
        {
            // A report of 2048 bytes, which the list shows as 2.00 KB.
            Scalar(@"INSERT INTO ""Reports"" (""report_name"", ""report_template_id"", ""report_template_name"", ""priority_flag"", ""file_size"", ""file_format"", ""generated_time"", ""creator_user_id"", ""source_count"", ""source_type"", ""result"")
                VALUES ('Monthly', 1, 'Counters', 0, 2048, '4', CURRENT_TIMESTAMP, 1, 1, '1', '2')");
            // The three search arrays are parallel, one entry each for column, condition and
            // value.
            var request = new GetReportRequest { PageNumber = 1, ItemsPerPage = 10, SearchColumns = [ReportGridColumn.FileSize], Conditions = [Condition.EndsWith], SearchValues = [".00"] };

            // Exactly one name is expected, so no report row added by another test may match this
            // filter.
            Assert.That(new ReportsDataAccess().GetReports(request, "en").Reports.Select(r => r.Name), Is.EqualTo(new[] { "Monthly" }));
        }

        [Test]
        public void TheAccountListReportAddsUpFaxTimesOfMoreThanADay()
        {
            // Account 1001 on two devices, each with 25 hours of fax transmission.
            Scalar(@"EXECUTE BLOCK AS BEGIN
                INSERT INTO ""AccountCounters"" (""device_id"", ""account_id"", ""fax_transmission_time"") VALUES ('dev-fax1', '1001', 90000);
                INSERT INTO ""AccountCounters"" (""device_id"", ""account_id"", ""fax_transmission_time"") VALUES ('dev-fax2', '1001', 90000);
            END");

            // Parameters with null date bounds, no selected weekday and zero times.
            var report = new ReportsDataAccess().GetAccountsListReportProperties(new[] { "1001" }, new GetEntriesFromDatabaseParameters(null, null, SelectedDayOfWeek.None, TimeSpan.Zero, TimeSpan.Zero));

            // 90000 s is 25 h, so the two devices add up to 180000 s, or 50 h. The result is one
            // row, formatted with three hour digits as 050h00m00s.
            Assert.That(report.Select(r => r.FAXTransmissionTime), Is.EqualTo(new[] { "050h00m00s" }));
        }

        [Test]
        public async Task AMapWithoutABackgroundIsCreated()
        {
            // Built directly on the real map and view data access classes, with no mocks.
            var maps = new MapViewService(NullLogger<MapViewService>.Instance, new MapViewDataAccess(), new ViewDataAccess());

            // The options set no background; CreateMap gives the id used to read the map back.
            var id = await maps.CreateMap(new MapOptions { MapName = "Floor 1", GroupId = 1, ShowIpOrHost = true, ShowModelname = true }, "admin");

            Assert.That(maps.GetMapOptions(id).MapName, Is.EqualTo("Floor 1"));
        }

        [Test]
        public void ANotificationTemplateWithoutReplyToIsStoredAndListedAsNotPredefined()
        {
            var templates = new DeviceNotificationTemplateDataAccess();
            // A daily task targeting dev-1 with no trigger, so the template has an existing task
            // id to link to.
            var taskId = CreateTask("dev-1", null);

            // No reply-to address is set; the template refers to the task only by its id.
            templates.AddTemplate(new DeviceNotificationTemplate
            {
                Name = "Toner", SourceType = SourceType.DeviceTemplate, SourceIds = new[] { "dev-1" }, EmailRecipients = new[] { "ops@example.com" },
                Tasks = new[] { new DeviceNotificationTask { Id = taskId } }
            });

            // Single fails if the name appears twice, so no other test here may add a template
            // named Toner.
            var listed = templates.GetTemplates().Single(t => t.Name == "Toner");
            Assert.That(listed.IsPredefined, Is.False);
        }

        [Test]
        public void PollingIntervalsAreChangedAndReadBackAndADailyScheduleIsValid()
        {
            var polling = new PollingDataAccess();
            // Four frequencies are set; the account counter setting is added later, only to the
            // request.
            var request = new ModifyPollingSettingsRequest { AlertsFrequency = 10, CounterFrequency = 120, TonerLevelFrequency = 90, DeviceInformationFrequency = 600 };

            // Saving reports true, and reading back gives AlertsFrequency 10 under DeviceAlerts.
            Assert.That(polling.ModifyPollingSettings(request), Is.True);
            Assert.That(polling.GetPollingSettings()[PollingCategory.DeviceAlerts], Is.EqualTo(10));
            // Five categories are read back, one more than the four frequencies this request sets.
            Assert.That(polling.GetPollingSettings().Keys, Has.Count.EqualTo(5));
            // The daily account counter schedule is only checked by IsValid on the request and is
            // never saved.
            request.AccountCounterFreq = new AccCounterPollingSetting { ScheduleTime = 60, Frequency = RecurringTaskScheduleType.Daily };
            Assert.That(request.IsValid(), Is.True);
        }

        [Test]
        public void ThePropertyChangeOfADeviceFindsTheTaskItTriggers()
        {
            // The trigger fires every time on the black toner percentage, with a trigger value of
            // 10, on a daily task targeting dev-7.
            var taskId = CreateTask("dev-7", new TriggerDefinition { TriggerSetting = TriggerSettings.Everytime, PropertyName = TrackedProperty.TonerBlackPercentage, TriggerValue = "10" });

            // The lookup takes the property as its int value, the device id and an empty list of
            // view ids, so only the device target can match.
            var rules = new VELRITIX.DataAccess.Data.Rule.RuleDataAccess().GetTriggerSettingForPropertyChangedEvent((int)TrackedProperty.TonerBlackPercentage, "dev-7", new int[0]);

            // Exactly one rule comes back, and it names the task created above.
            Assert.That(rules.Select(r => r.taskId), Is.EqualTo(new[] { taskId }));
        }

        [Test]
        public async Task ATemplateOfAViewTriggersItsTaskForTheDevicesOfThatView()
        {
            // As 151 stores the task that 075 schedules.
            var taskManager = new Mock<ITaskManagerClient>();
            // Each scheduled request is written to the task table through TaskDataAccess and its
            // new id is returned, so the rule lookup below finds a real task row.
            taskManager.Setup(t => t.ScheduleTask(It.IsAny<ScheduleTaskRequest>())).ReturnsAsync((ScheduleTaskRequest r) => new OBROVIK.DataAccess.Data.Task.TaskDataAccess().CreateTask(new CreateTask
            {
                taskName = r.TaskName, schedule = r.Schedule, isEnabled = r.IsEnabled, jsonDefinition = "{}", targets = r.Targets, triggerDefinition = r.TriggerDefinition
            }));
            var trigger = new TriggerDefinition { TriggerSetting = TriggerSettings.Everytime, PropertyName = TrackedProperty.CyanCartridge, TriggerValue = "20" };

            // A template sourced from view 1, with one enabled task carrying the cyan cartridge
            // trigger.
            await new NotificationTemplatesService(new DeviceNotificationTemplateDataAccess(), taskManager.Object, NullLogger<NotificationTemplatesService>.Instance).CreateTemplate(new DeviceNotificationTemplate
            {
                Name = "Cyan low", SourceType = SourceType.ViewTemplate, SourceIds = new[] { "1" }, EmailRecipients = new[] { "ops@example.com" },
                Tasks = new[] { new DeviceNotificationTask { IsEnabled = true, Trigger = trigger } }
            });

            var rules = new VELRITIX.DataAccess.Data.Rule.RuleDataAccess();
            // Only the view ids passed in change between the two lookups. Listing dev-8 in view 1
            // matches the view-sourced rule, while listing it only in view 2 matches nothing.
            Assert.That(rules.GetTriggerSettingForPropertyChangedEvent((int)TrackedProperty.CyanCartridge, "dev-8", new[] { 1 }), Has.Count.EqualTo(1), "dev-8 in view 1");
            Assert.That(rules.GetTriggerSettingForPropertyChangedEvent((int)TrackedProperty.CyanCartridge, "dev-8", new[] { 2 }), Is.Empty, "dev-8 only in view 2");
        }

        [Test]
        public void TheTonerReportOfAColourDeviceWithoutSecondContainersHoldsItsFourToners()
        {
            // The stand-in printer as discovery stores it: its four toners and four empty second containers.
            Scalar(@"EXECUTE BLOCK AS DECLARE c INT = 0; BEGIN
                INSERT INTO ""Device"" (""device_id"", ""is_local_device_agent"") VALUES ('dev-toner', 0);
                INSERT INTO ""DeviceBaseInfo"" (""device_id"", ""model_name"") VALUES ('dev-toner', 'Stand-in Printer 4000');
                INSERT INTO ""DeviceCapability"" (""device_id"", ""color_mono"", ""support_dual_container"") VALUES ('dev-toner', '1', 0);
                WHILE (c < 8) DO BEGIN
                    INSERT INTO ""TonerPredictionInfo"" (""device_id"", ""toner_color"", ""toner_level"") VALUES ('dev-toner', :c, DECODE(:c, 0, 72, 1, 45, 2, 90, 3, 18));
                    c = c + 1;
                END
            END");

            // The block inserts colours 0 to 7. DECODE gives levels only for 0 to 3 (72, 45, 90,
            // 18) and null for 4 to 7, the empty second containers.
            var report = new ReportsDataAccess().GetTonersReportProperties(new[] { "dev-toner" }, new GetEntriesFromDatabaseParameters(null, null, SelectedDayOfWeek.None, TimeSpan.Zero, TimeSpan.Zero));

            // EquivalentTo ignores order. Exactly four rows are expected, with colour 0 as black,
            // 1 as cyan, 2 as yellow and 3 as magenta, each level shown as a percent string.
            Assert.That(report.Select(r => (r.Toner, r.Level)), Is.EquivalentTo(new[] { ("RPT_COLUMN_BLACK", "72%"), ("RPT_COLUMN_CYAN", "45%"), ("RPT_COLUMN_YELLOW", "90%"), ("RPT_COLUMN_MAGENTA", "18%") }));
        }

        [Test]
        public void AFixedViewOfAnUnknownDeviceIsNotStored()
        {
            var views = new ViewDataAccess();
            // dev-unknown has no Device row in the database.
            var view = new StaticViewModel { Name = "Unknown", Columns = new[] { ColumnsTypes.IPAddress }, DeviceIds = new[] { "dev-unknown" } };

            // AddView returns null for a fixed view whose device is not known. The folder itself
            // is created under folder 1.
            Assert.That(views.AddView(view, views.AddFolder("Unknown devices", 1)), Is.Null);
            // No ViewTree row named Unknown is left behind by the refused view.
            Assert.That(Scalar("SELECT COUNT(*) FROM \"ViewTree\" WHERE \"name\" = 'Unknown'"), Is.EqualTo(0));
        }

        [Test]
        public void AFixedViewOfMoreThanAThousandDevicesHoldsThemAll()
        {
            // Inserts 1001 device rows, dev-many-0 to dev-many-1000, in one EXECUTE BLOCK.
            Scalar(@"EXECUTE BLOCK AS DECLARE c INT = 0; BEGIN
                WHILE (c < 1001) DO BEGIN
                    INSERT INTO ""Device"" (""device_id"") VALUES ('dev-many-' || :c);
                    c = c + 1;
                END
            END");
            var views = new ViewDataAccess();
            // The fixed view lists every one of those 1001 device ids.
            var view = new StaticViewModel { Name = "Many", Columns = new[] { ColumnsTypes.IPAddress }, DeviceIds = Enumerable.Range(0, 1001).Select(i => "dev-many-" + i).ToArray() };

            var id = views.AddView(view, views.AddFolder("Many devices", 1));

            // Every device is stored as its own ViewDevices row for the new view, 1001 in all.
            Assert.That(Scalar("SELECT COUNT(*) FROM \"ViewDevices\" WHERE \"view_id\" = " + id), Is.EqualTo(1001));
        }

        [Test]
        public void TheDefaultViewInItsBuiltInFolderIsNotDeleted()
        {
            // The return value is ignored; only the row count afterwards matters.
            new ViewDataAccess().DeleteView(1);

            // View 1 must still be there after the delete call.
            Assert.That(Scalar("SELECT COUNT(*) FROM \"DeviceListView\" WHERE \"view_id\" = 1"), Is.EqualTo(1));
        }

        [Test]
        public async Task TheUsersOfTheMapsAreCountedOnceEach()
        {
            var maps = new MapViewDataAccess();
            var service = new MapViewService(NullLogger<MapViewService>.Instance, maps, new ViewDataAccess());
            for (var i = 0; i < 8; i++)
            {
                // Eight maps: even i goes to user-a and odd i to user-b, so this loop adds two
                // distinct users.
                await service.CreateMap(new MapOptions { MapName = "Counted " + i, GroupId = 1, ShowIpOrHost = true, ShowModelname = true }, i % 2 == 0 ? "user-a" : "user-b");
            }

            // Compared with the distinct users in MapView, which also hold the users of maps from
            // other tests such as admin.
            Assert.That(maps.GetAmountOfActivaUsers(), Is.EqualTo(Scalar("SELECT COUNT(*) FROM (SELECT DISTINCT \"user\" FROM \"MapView\")")));
        }

        /// <summary>
        /// Creates an enabled daily task with one Model-typed target holding the device id and an
        /// optional trigger, and returns the new task id.
        /// </summary>
        private static int CreateTask(string deviceId, TriggerDefinition trigger) => new OBROVIK.DataAccess.Data.Task.TaskDataAccess().CreateTask(new CreateTask
        {
            taskName = "Toner low", schedule = TaskTrigger.Daily, isEnabled = true, jsonDefinition = "{}", triggerDefinition = trigger,
            targets = new() { new OperationTarget { Target = deviceId, TargetType = TargetType.Model } }
        });

        /// <summary>
        /// Opens a new connection for each call and returns the first column of the first row. It
        /// is also used for inserts and EXECUTE BLOCK statements, whose result is ignored.
        /// </summary>
        private static object Scalar(string sql)
        {
            using var connection = new FbConnection(connectionString);
            connection.Open();
            using var command = new FbCommand(sql, connection);
            return command.ExecuteScalar();
        }
    }
}
