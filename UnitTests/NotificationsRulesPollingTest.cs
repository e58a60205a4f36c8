/*
 * Covers several services over one database created for the whole fixture and an HttpListener
 * started fresh for every test. Each test starts from Services(), which sets a null logger and
 * points AppSettings at that database. It adds the mocks or real data access it needs and hands
 * the collection to Install, which replaces the global IoC container that the code under test
 * resolves from. A background thread collects every request body into _posts under a lock, and
 * Posts() returns a copy, so tests can check what was posted without racing that thread. Moq mocks
 * take the place of the task manager, rule manager and polling store.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using Newtonsoft.Json;
using NUnit.Framework;
using OBROVIK.Manager.Rule.Controllers;
using OBROVIK.Manager.Task.Scheduler.Abstract;
using OBROVIK.Manager.Task.Service;
using OBROVIK.Manager.Task.Service.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.User;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using OBROVIK.Utility.Ioc;
using VELRITIX.Analytics.DataCollector.Abstract;
using VELRITIX.Analytics.DataCollector.Models;
using VELRITIX.Analytics.DataCollector.SystemConfiguration;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Notifications;
using VELRITIX.DataAccess.Data.NotificationTemplates;
using VELRITIX.DataAccess.Data.Polling.Models;
using VELRITIX.Manager.Polling.Scheduler.Abstract;
using VELRITIX.Manager.Polling.Service;
using VELRITIX.Manager.Rule.Factory;
using VELRITIX.Service.TonerReplacementPrediction.Activation;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using VELRITIX.Utility.DomainModel.Notifications.Device.Enum;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using VELRITIX.Utility.DomainModel.RuleManager;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker;
using ObrovikRuleService = OBROVIK.Manager.Rule.Service.Abstract.IRuleService;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The notifications header and the device notification list (052), the template
    /// list (052), a toner level change from a refresh to the rule manager (057, 086), polling of a
    /// discovered device (058, 057), the toner prediction service's name (081), the analytics user
    /// count (004) and the templates' triggered tasks (151). The data access runs on a Firebird
    /// database of this fixture's own; a listener of the test stands for the services that are
    /// posted to.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class NotificationsRulesPollingTest
    {
        /// <summary>
        /// Static because the static Services() helper reads it; set once, so every test shares one
        /// database and sees the rows written by earlier tests.
        /// </summary>
        private static string connectionString;
        private HttpListener _listener;
        private string _endpoint;
        /// <summary>
        /// Written by the listener thread and read by the tests; every access locks on the list
        /// itself.
        /// </summary>
        private readonly List<string> _posts = new List<string>();

        [OneTimeSetUp]
        public void CreateDatabase()
        {
            connectionString = TestDatabase.Create("ndmdb_h31");
        }

        [SetUp]
        public void SetUp()
        {
            // A new free port for each test; HttpListener prefixes must end in a slash.
            _endpoint = $"http://127.0.0.1:{DeviceControllerTest.FreeTcpPort()}/";
            _listener = new HttpListener();
            _listener.Prefixes.Add(_endpoint);
            _listener.Start();
            // Cleared before the listening thread starts, so only this test's requests are kept.
            _posts.Clear();
            // A background thread does not keep the process alive; Listen returns when TearDown
            // closes the listener.
            new Thread(Listen) { IsBackground = true }.Start();
        }

        [TearDown]
        public void TearDown()
        {
            // Closing makes the blocked GetContext throw, which is how Listen leaves its loop.
            _listener.Close();
        }

        [Test]
        public void TheHeaderCountsTheUnreadUserNotificationsAndTheDeviceListPagesAllOfThem()
        {
            var services = Services();
            // The real device data access is registered so the device row below is written to the
            // fixture's database.
            services.AddSingleton<IDeviceDataAccess, VELRITIX.DataAccess.Data.Device.DeviceDataAccess>();
            services.AddSingleton<IFeatureStateProvider>(new FeatureManager("OBROVIK", FeatureSet.Standard, Brand.KYO, Enumerable.Empty<SysCapability>()));
            services.AddSingleton<IDocumentBoxDataAccess, VELRITIX.DataAccess.Data.DocumentBox.DocumentBoxDataAccess>();
            Install(services);
            // Creates the user in the database and returns its id; every count below is for this
            // user.
            var userId = new OBROVIK.DataAccess.Data.Users.UsersDataAccess().Create(new User { Login = "reader", Pass = "R3ader-pass", Role = UserRoles.User });
            // The device notifications below refer to this device through DeviceId nt-1.
            IoC.Instance().Get<IDeviceDataAccess>().InsertOrUpdate(new DeviceModelExtended
            {
                DeviceId = "nt-1", SerialNumber = "SN-nt-1", ModelName = "Stand-in 4000", IpAddress = "127.0.0.1",
                ConnParams = new DeviceConnectionParams(), Firmware = new DeviceFirmwareExtended()
            });
            var notifications = new NotificationDataAccess();

            notifications.AddNotification(new UserNotification { Title = "first", CreatedByUserId = userId });
            notifications.AddNotification(new UserNotification { Title = "second", CreatedByUserId = userId });
            Assert.That(notifications.GetUnreadNotificationsCount(userId), Is.EqualTo(2));
            Assert.That(notifications.GetUnreadNotifications(5, userId).Select(n => n.Title), Is.EquivalentTo(new[] { "first", "second" }));

            // A list without search or page, and the second page of one item.
            foreach (var title in new[] { "older", "newer" })
            {
                // The 20 ms pause gives the two rows distinct timestamps, which settles
                // newest-first order as newer, then older.
                notifications.AddNotification(new DeviceNotification { Title = title, DeviceId = "nt-1", TemplateId = 1, Timestamp = DateTime.UtcNow });
                Thread.Sleep(20);
            }

            // The two user notifications plus the two device notifications give 4.
            Assert.That(notifications.GetUnreadNotificationsCount(userId), Is.EqualTo(4));
            // An empty filter lists every device notification, newest first.
            Assert.That(notifications.GetDeviceNotifications(userId, new NotificationFilter()).Select(n => n.Title), Is.EqualTo(new[] { "newer", "older" }));
            // Page 2 with one item per page skips newer and leaves older.
            var secondPage = new NotificationFilter { Page = new NotificationPageFilter { Number = 2, Items = 1 } };
            Assert.That(notifications.GetDeviceNotifications(userId, secondPage).Select(n => n.Title), Is.EqualTo(new[] { "older" }));
        }

        [Test]
        public void TheTemplateListCountsTheTargetsOfEverySourceTypeAsTheyAreStored()
        {
            Install(Services());
            var templates = new DeviceNotificationTemplateDataAccess();
            var ids = new Dictionary<SourceType, int>();
            // Each source type gets a different number of targets, 1, 2 and 3, so a wrong count
            // shows which type it came from.
            foreach (var (source, targets) in new[] { (SourceType.Device, new[] { "dev-1" }), (SourceType.DeviceTemplate, new[] { "dev-1", "dev-2" }), (SourceType.ViewTemplate, new[] { "1", "2", "3" }) })
            {
                // A real task row is created for each template and linked to it by id.
                var taskId = new OBROVIK.DataAccess.Data.Task.TaskDataAccess().CreateTask(new CreateTask { taskName = "Toner low", schedule = TaskTrigger.Daily, isEnabled = true, jsonDefinition = "{}" });
                ids[source] = templates.AddTemplate(new DeviceNotificationTemplate
                {
                    Name = "Targets " + source, SourceType = source, SourceIds = targets, EmailRecipients = new[] { "ops@example.com" },
                    Tasks = new[] { new DeviceNotificationTask { Id = taskId } }
                });
            }

            // Keyed by template id; templates left by earlier tests in the shared database are
            // listed too but are never looked up.
            var listed = templates.GetTemplates().ToDictionary(t => t.Id, t => t.TargetsCount);
            Assert.That(ids.ToDictionary(i => i.Key, i => listed[i.Value]),
                Is.EqualTo(new Dictionary<SourceType, int> { { SourceType.Device, 1 }, { SourceType.DeviceTemplate, 2 }, { SourceType.ViewTemplate, 3 } }));
            Assert.That(templates.GetTemplate(ids[SourceType.Device]).SourceIds, Is.EqualTo(new[] { "dev-1" }));
        }

        [Test]
        public async Task ARefreshThatLowersATonerLevelReportsItToTheRuleManagerWhoseTonerRuleFires()
        {
            // The result of 091's TonerCountersPollingForced, cyan (6) from 45 to 12, as the task manager keeps it.
            var result = "{\"subOperation\":[{\"type\":0,\"name\":\"DevicePolling\",\"value\":\"{\\\"jobType\\\":2,\\\"jobResult\\\":[{\\\"property\\\":6,\\\"oldValue\\\":\\\"45\\\",\\\"newValue\\\":\\\"12\\\"}]}\",\"result\":1}]}";
            var taskManager = new Mock<ITaskManagerClient>();
            // The mock answers only for task id 7, which must match the TaskId of the event sent
            // below.
            taskManager.Setup(t => t.GetTempOpDetails(7)).ReturnsAsync(new[] { new TempOperationResult { target = "dev-1", jsonResult = result } });
            var polling = new Mock<IPollingDataAccess>();
            // dev-1 is the only device the polling store knows, matching the target of the
            // temporary result.
            polling.Setup(p => p.GetAllDevicesActivityRatings()).Returns(new[] { new DeviceActivityHistory { deviceId = "dev-1", activity_rating = 50, damping_factor = 1 } });
            var ruleManager = new Mock<IRuleManagerClient>();
            // The rule manager's endpoint is this test's listener.
            ruleManager.Setup(r => r.GetServiceEndpoint()).ReturnsAsync(_endpoint);
            PropertyEvent reported = null;
            // Captures the PropertyEvent sent for dev-1; if nothing is reported it stays null and
            // the Single below throws.
            ruleManager.Setup(r => r.ReportPropertyChanged("dev-1", It.IsAny<PropertyEvent>())).Callback<string, PropertyEvent>((_, e) => reported = e).Returns(Task.CompletedTask);
            var services = Services();
            services.AddSingleton(ruleManager.Object);
            Install(services);

            // Event serializes the model into EventArgs.Value; the TaskId and operation type
            // select the result mocked above.
            await Polling(polling, taskManager, ruleManager).HandleTaskFinished(Event(ApplicationEventType.TaskFinished,
                new TempTaskFinishedEventModel { TaskId = 7, OperationTypes = new[] { OperationType.TonerCountersPollingForced } }));

            // Exactly one property change is expected from the single result entry.
            var change = reported.EventArgs.Single();
            Assert.That(change.Property, Is.EqualTo(TrackedProperty.CyanCartridge));
            // The checker is chosen by the reported property; its threshold is passed as the
            // string "20".
            var checker = new TrackedPropertyRuleCheckerFactory().GetRuleChecker(change.Property);
            Assert.That(checker.IsQualifed(change.OldValue, change.NewValue, "20"), Is.True, "45 to 12 falls below 20");
            Assert.That(checker.IsQualifed("15", change.NewValue, "20"), Is.False, "already below 20 before");
        }

        [Test]
        public void ADiscoveredDeviceReachesThePollingManagerWhosePollingJobPollsIt()
        {
            var rules = new Mock<ObrovikRuleService>();
            // Only NewDevicesDiscovered is answered, with one service at the listener's endpoint
            // plus "polling-manager"; the loose mock gives every other event type its default.
            rules.Setup(r => r.GetServices(ApplicationEventType.NewDevicesDiscovered)).Returns(new[] { new ServiceDefinition { ServiceEndpoint = new Uri(_endpoint + "polling-manager") } });
            var services = Services();
            services.AddSingleton(rules.Object);
            Install(services);

            // As 055 reports the end of a discovery to the rule manager.
            var controller = new RuleEventController(NullLogger<RuleEventController>.Instance, new EventHandlerFactory(), new EventModelFactory(), null);
            controller.ReportEvent(Event(ApplicationEventType.NewDevicesDiscovered, new VELRITIX.Utility.DomainModel.Event.EventArgsModel.DevicesDiscoveredEventModel { DeviceIds = new List<string> { "dev-1" } }));
            // Checked right after ReportEvent with no wait, so the post is expected to have
            // arrived already; Single demands exactly one request.
            Assert.That(Posts().Single(), Does.Contain("dev-1"));

            var polling = new Mock<IPollingDataAccess>();
            // Only this exact priority and argument return dev-1; any other call gets the loose
            // mock's default.
            polling.Setup(p => p.GetDevicesFromActivityHistory(PollingPriority.High, 1)).Returns(new[] { "dev-1" });
            var taskManager = new Mock<ITaskManagerClient>();
            ScheduleTaskRequest scheduled = null;
            // Captures the request and answers with task id 9.
            taskManager.Setup(t => t.ScheduleTask(It.IsAny<ScheduleTaskRequest>())).Callback<ScheduleTaskRequest>(r => scheduled = r).ReturnsAsync(9);
            Polling(polling, taskManager, new Mock<IRuleManagerClient>()).SchedulePollingTask(PollingCategory.TonerLevel, PollingPriority.High);
            // The TonerLevel category is expected to become one TonerCountersPolling operation
            // with dev-1 as the only target.
            Assert.That(scheduled.Operations.Single().Type, Is.EqualTo(OperationType.TonerCountersPolling));
            Assert.That(scheduled.Targets.Single().Target, Is.EqualTo("dev-1"));
        }

        [Test]
        public void TheTonerPredictionServiceRegistersUnderTheNameItsCallersLookUp()
        {
            var activator = new TonerReplacementPredictionServiceActivator();

            // Activate is given a container with no services; only the name of the single
            // registered service is checked.
            activator.Activate(InversionOfControl.Instance(new ServiceCollection().BuildServiceProvider()));

            Assert.That(activator.RegisteredServices.Single().Name, Is.EqualTo(ServiceName.TonerReplacementPredictionService));
        }

        [Test]
        public void TheSystemConfigurationCountsTheUsersOfTheUserRole()
        {
            var collector = new Mock<IDataCollector>();
            // An empty SystemInformation is returned, so only the user list feeds the counts.
            collector.Setup(c => c.GetSystemInformation()).Returns(new OBROVIK.DataAccess.Data.System.Models.SystemInformation());
            // Users 1 and 2 are administrators and user 3 has the user role; the assertion pins
            // the counts reported for this list.
            collector.Setup(c => c.GetAllSystemUsers()).Returns(new[]
            {
                new User { UserId = 1, Role = UserRoles.Administrator }, new User { UserId = 2, Role = UserRoles.Administrator }, new User { UserId = 3, Role = UserRoles.User }
            });
            var services = Services();
            services.AddSingleton(collector.Object);
            Install(services);

            // Called with null as the first argument and an empty DataCollectorInfo; the collector
            // is taken from the container.
            var model = new SystemConfigurationCollector().GetAnalyticsInformation(null, new OBROVIK.Analytics.DataModel.DataCollectorInfo());

            var information = model.CollectedInformation.OfType<SystemConfigurationInformation>().Single();
            Assert.That((information.AdminsCount, information.UsersCount), Is.EqualTo((1, 1)));
        }

        [Test]
        public void ATaskWithATriggerIsStartedOnlyByItsEvent()
        {
            var tasks = new Mock<OBROVIK.DataAccess.Data.Abstract.ITaskDataAccess>();
            // Every created task gets id 5, so the verify below cannot tell the two creates apart
            // by id.
            tasks.Setup(t => t.CreateTask(It.IsAny<CreateTask>())).Returns(5);
            var services = Services();
            services.AddSingleton(tasks.Object);
            Install(services);
            var scheduler = new Mock<ITaskScheduler>();
            // Only the logger and scheduler are supplied; the other two dependencies are null.
            var service = new TaskService(NullLogger<ITaskService>.Instance, null, scheduler.Object, null);

            // As 075 schedules a notification template's task.
            service.CreateTask(new CreateTask { schedule = TaskTrigger.Daily, jsonDefinition = "{}", triggerDefinition = new TriggerDefinition { PropertyName = TrackedProperty.CyanCartridge } });
            service.CreateTask(new CreateTask { schedule = TaskTrigger.Daily, jsonDefinition = "{}" });

            // Exactly one ScheduleTask call for the two creates means one was not scheduled when
            // created; going by the test's name, that is the one with a trigger.
            scheduler.Verify(s => s.ScheduleTask(5, It.IsAny<DateTime>()), Times.Once);
        }

        private static ServiceCollection Services()
        {
            var services = new ServiceCollection();
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            // The lambda reads the static connectionString when the options are first resolved, so
            // the one-time setup must have set it by then.
            services.Configure<AppSettings>(settings =>
            {
                settings.DatabaseSettings = TestDatabase.Settings;
                settings.ConnectionString = connectionString;
            });
            return services;
        }

        private static void Install(ServiceCollection services)
        {
            // Builds the provider and replaces the global container that the code under test
            // resolves from.
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
        }

        private static PollingService Polling(Mock<IPollingDataAccess> polling, Mock<ITaskManagerClient> taskManager, Mock<IRuleManagerClient> ruleManager)
        {
            var devices = new Mock<IDeviceDataAccess>();
            // Reports one device; the registry client and polling scheduler are loose mocks that
            // return defaults.
            devices.Setup(d => d.GetCountofDevices()).Returns(1);
            return new PollingService(NullLogger<VELRITIX.Manager.Polling.Service.Abstract.IPollingService>.Instance, polling.Object, new Mock<IRegistryClient>().Object,
                new Mock<IPollingScheduler>().Object, taskManager.Object, ruleManager.Object, devices.Object);
        }

        private static ApplicationEvent Event(ApplicationEventType type, object model)
        {
            // The model is serialized with Json.NET defaults into Value, so receivers read it back
            // from that string.
            return new ApplicationEvent { EventType = type, EventArgs = new ApplicationEventArgs { Value = JsonConvert.SerializeObject(model) } };
        }

        private List<string> Posts()
        {
            lock (_posts)
            {
                // A copy, so callers can enumerate it while the thread keeps adding.
                return _posts.ToList();
            }
        }

        private void Listen()
        {
            // A local copy, so a later SetUp that assigns a new listener to the field does not
            // redirect this thread.
            var listener = _listener;
            try
            {
                while (true)
                {
                    // Blocks until a request arrives or the listener is closed.
                    var context = listener.GetContext();
                    using (var reader = new StreamReader(context.Request.InputStream))
                    {
                        var body = reader.ReadToEnd();
                        lock (_posts)
                        {
                            _posts.Add(body);
                        }
                    }

                    // Closing the response answers the caller with the default status 200 and an
                    // empty body.
                    context.Response.Close();
                }
            }
            catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException)
            {
                // Closed by the tear-down.
            }
        }
    }
}
