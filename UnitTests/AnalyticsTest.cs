/*
 * Runs the analytics pipeline end to end and checks the lines posted to a local HTTP listener.
 * Each SetUp does the following: creates the database; starts a listener on a free port with a
 * background thread that appends each posted body line to _hits; writes conf/OBROVIKAnalytics.json
 * into a fresh temp folder made the current directory; registers data access plus the device and
 * analytics activators; then activates analytics. The first test sends the maintenance event
 * through the service controller and waits for the background work. The other two run one
 * processor and the sender directly. TearDown closes the listener, disposes the provider and
 * restores the working folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using NUnit.Framework;
using OBROVIK.Analytics.DataProcessor.Processors.Abstract;
using OBROVIK.Analytics.DataSender.Senders;
using OBROVIK.Analytics.DataSender.Senders.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using OBROVIK.Utility.Ioc;
using VELRITIX.Analytics.DataCollector;
using VELRITIX.Analytics.DataCollector.Abstract;
using VELRITIX.Analytics.Service.Activation;
using VELRITIX.Analytics.Service.Controllers;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Analytics.Model.Enum;
using VELRITIX.DataAccess.Data.DocumentBox;
using VELRITIX.Service.Device.Activation;
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The daily maintenance event reaches the analytics service, which collects the day's data
    /// (004), makes its data models (030), stores them and posts them (028) to the collect address
    /// of conf/OBROVIKAnalytics.json, as 012's activator registers the pipeline. Devices are stored by
    /// 052's device writers in a Firebird database of this fixture's own; a listener of the test
    /// takes the posts.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class AnalyticsTest
    {
        /// <summary>
        /// Temp folder made current for the activator; deleted in TearDown.
        /// </summary>
        private string _folder;
        /// <summary>
        /// Working directory before SetUp, restored in TearDown before the folder is deleted.
        /// </summary>
        private string _previousDirectory;
        private ServiceProvider _provider;
        private HttpListener _listener;
        /// <summary>
        /// Written by the listener thread and read by tests, always under a lock on itself. Cleared
        /// in SetUp, so each test sees only its own posts.
        /// </summary>
        private readonly List<string> _hits = new List<string>();

        /// <summary>
        /// The order matters: the port must be known before the config can name it, and the current
        /// directory must be switched before the activators run, since the configuration is read
        /// from there.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            var connectionString = TestDatabase.Create("ndmdb_analytics");
            _hits.Clear();
            // One port serves both the listener prefix and the configured CollectUri, so the
            // sender's posts land here.
            var port = DeviceControllerTest.FreeTcpPort();
            _listener = new HttpListener();
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/collect/");
            _listener.Start();
            // A background thread, so a listener still blocked in GetContext does not keep the
            // test process alive.
            new Thread(() => Listen(_listener)) { IsBackground = true }.Start();

            // The activator reads conf/OBROVIKAnalytics.json of the current folder.
            _previousDirectory = Directory.GetCurrentDirectory();
            // A Guid in "N" form gives each test its own folder, and the folder is deleted
            // recursively in TearDown.
            _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "st-analytics-" + Guid.NewGuid().ToString("N"))).FullName;
            Directory.CreateDirectory(Path.Combine(_folder, "conf"));
            File.WriteAllText(Path.Combine(_folder, "conf", "OBROVIKAnalytics.json"),
                $"{{\"InstanceId\":\"test\",\"GATrackingId\":\"tracking\",\"CollectUri\":\"http://127.0.0.1:{port}/collect\"}}");
            // Changed only after the config file exists.
            Directory.SetCurrentDirectory(_folder);

            var services = new ServiceCollection();
            services.Configure<AppSettings>(settings =>
            {
                settings.DatabaseSettings = TestDatabase.Settings;
                settings.ConnectionString = connectionString;
            });
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            services.AddSingleton<IFeatureStateProvider>(new FeatureManager("OBROVIK", FeatureSet.Standard, Brand.KYO, Enumerable.Empty<SysCapability>()));
            services.AddSingleton<IDocumentBoxDataAccess, DocumentBoxDataAccess>();
            // What the collectors read, as the bootstrapper and the services' activators register it.
            services.AddSingleton<IDataCollector, DataCollector>();
            services.AddSingleton<IAddressBookDataAccess, VELRITIX.DataAccess.Data.AddressBook.AddressBookDataAccess>();
            services.AddSingleton<IDeviceNotificationTemplateDataAccess, VELRITIX.DataAccess.Data.NotificationTemplates.DeviceNotificationTemplateDataAccess>();
            services.AddSingleton<IMapViewDataAccess, VELRITIX.DataAccess.Data.MapView.MapViewDataAccess>();
            services.AddSingleton<IMsteDataAccess, VELRITIX.DataAccess.Data.Mste.MsteDataAccess>();
            services.AddSingleton<INotificationDataAccess, VELRITIX.DataAccess.Data.Notifications.NotificationDataAccess>();
            services.AddSingleton<IPollingDataAccess, VELRITIX.DataAccess.Data.Polling.PollingDataAccess>();
            services.AddSingleton<IReportsDataAccess, VELRITIX.DataAccess.Data.Reports.ReportsDataAccess>();
            services.AddSingleton<ISmartDiscoveryDataAccess, VELRITIX.DataAccess.Data.SmartDiscovery.SmartDiscoveryDataAccess>();
            services.AddSingleton<IViewDataAccess, VELRITIX.DataAccess.Data.DeviceListView.ViewDataAccess>();
            services.AddSingleton<OBROVIK.DataAccess.Data.Abstract.ISystemDataAccess, OBROVIK.DataAccess.Data.System.SystemDataAccess>();
            // The task, system and users data access come from the OBROVIK data layer; the other
            // stores listed above come from the VELRITIX one.
            services.AddSingleton<OBROVIK.DataAccess.Data.Abstract.ITaskDataAccess, OBROVIK.DataAccess.Data.Task.TaskDataAccess>();
            services.AddSingleton<OBROVIK.DataAccess.Data.Abstract.IUsersDataAccess, OBROVIK.DataAccess.Data.Users.UsersDataAccess>();
            // IDeviceDataAccess, which the first test resolves, is not registered in the lines
            // above, so it comes from an activator's registrations.
            new DeviceServiceActivator().Initialize(services);
            var analytics = new AnalyticsActivator();
            analytics.Initialize(services);
            _provider = services.BuildServiceProvider();
            IoC.CreateIoC(InversionOfControl.Instance(_provider));
            // Activate is given IoC.Instance(), so the container must be set before this call.
            analytics.Activate(IoC.Instance());
            // Exactly one registered service, subscribed only to MaintenanceStart.
            Assert.That(analytics.RegisteredServices.Single().Events, Is.EqualTo(new[] { ApplicationEventType.MaintenanceStart }), "the event 114's daily job sends");
        }

        /// <summary>
        /// Restoring the working directory before the delete matters: a folder that is the
        /// process's current directory cannot be deleted on Windows.
        /// </summary>
        [TearDown]
        public void TearDown()
        {
            // Closing the listener fails the listener thread's pending GetContext, which ends that
            // thread.
            _listener.Close();
            _provider.Dispose();
            Directory.SetCurrentDirectory(_previousDirectory);
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Three devices of two models are expected as a total of 3 plus per-model counts of 2 and
        /// 1. Afterwards the only unsent model left is SmartDiscoveryInformation.
        /// </summary>
        [Test]
        public void TheDailyMaintenanceSendsTheStoredDevicesAndMarksThemSent()
        {
            var devices = _provider.GetRequiredService<IDeviceDataAccess>();
            foreach (var (id, model) in new[] { ("an-1", "Stand-in 4000"), ("an-2", "Stand-in 4000"), ("an-3", "Stand-in 5000") })
            {
                devices.InsertOrUpdate(new DeviceModelExtended
                {
                    DeviceId = id, SerialNumber = "SN-" + id, ModelName = model, BaseModelName = "Stand-in", IpAddress = "127.0.0.1",
                    ConnParams = new DeviceConnectionParams(), Firmware = new DeviceFirmwareExtended()
                });
            }

            // As the rule manager passes on the daily maintenance event of 114's job.
            var controller = ActivatorUtilities.CreateInstance<AnalyticsServiceController>(_provider);
            // The event value is passed as the rule manager's JSON text; this test relies only on
            // EventType being MaintenanceStart.
            controller.NotifyEventHappened(new ApplicationEvent
            {
                EventType = ApplicationEventType.MaintenanceStart,
                EventArgs = new ApplicationEventArgs { Value = "{\"EventType\":2,\"Level\":4}" }
            });

            // Handled in the background: done when no more than the one model this sender can't send is unsent.
            var storage = _provider.GetRequiredService<IAnalyticsDataAccess>();
            // Gives up after 60 seconds, polling every 200 ms; when the deadline passes, the
            // assertions below report what did arrive.
            var until = DateTime.UtcNow.AddSeconds(60);
            while ((!Hits().Any(h => h.Contains("ec=Devices")) || storage.GetAllUnsentModels(1).Count() > 1) && DateTime.UtcNow < until)
            {
                Thread.Sleep(200);
            }

            var deviceHits = Hits().Where(h => h.Contains("ec=Devices")).ToList();
            // EquivalentTo ignores order, since the per-model lines may be posted in any order.
            // The space in a model name is sent as %20.
            Assert.That(deviceHits, Is.EquivalentTo(new[]
            {
                "v=1&tid=tracking&cid=test&t=event&ec=Devices&ea=Maintenance&el=TotalCount&ev=3",
                "v=1&tid=tracking&cid=test&t=event&ec=Devices&ea=Maintenance&el=Stand-in%204000&ev=2",
                "v=1&tid=tracking&cid=test&t=event&ec=Devices&ea=Maintenance&el=Stand-in%205000&ev=1"
            }));

            // Sent models are marked; the smart discovery model, which this sender has no converter for, stays unsent.
            var unsent = storage.GetAllUnsentModels(1).Select(m => m.DataModelType);
            // Is.EqualTo with one element: nothing else may stay unsent.
            Assert.That(unsent, Is.EqualTo(new[] { DataModelType.SmartDiscoveryInformation }));
        }

        /// <summary>
        /// The task ran 5 seconds (10:00:00 to 10:00:05) on 2 devices with 1 failure, so the
        /// expected lines are DeviceCount 2, DeviceError 1, Duration 5, and a Canceled label with
        /// no ev.
        /// </summary>
        [Test]
        public void AFinishedTaskIsSentWithItsOperationsAndCompletion()
        {
            // A discovery of two addresses, one found: the processor's status for some devices
            // done is the converter's Canceled.
            var collected = new OBROVIK.Analytics.DataModel.DataCollectorInfo();
            collected.CollectedInformation.Add(new VELRITIX.Analytics.DataCollector.Models.TaskGeneralInformation
            {
                TaskId = 1, DeviceCount = 2, StartTime = new DateTime(2026, 1, 1, 10, 0, 0), FinishTime = new DateTime(2026, 1, 1, 10, 0, 5),
                Operations = new List<OBROVIK.Utility.DomainModel.TaskManager.OperationTypeCollector>
                {
                    new OBROVIK.Utility.DomainModel.TaskManager.OperationTypeCollector { OperationType = OBROVIK.Utility.DomainModel.Service.OperationType.DiscoveryOfJalrovikDevices, FailedCount = 1 }
                }
            });
            var types = new[] { OBROVIK.Analytics.DataModel.DataModelType.TaskGeneralInformation };
            // Single() requires the processor to emit exactly one model for this one collected
            // item; Key and Value are passed on to the sender as is.
            var model = _provider.GetRequiredService<IDataProcessorFactory>().GetProcessor(types).Process(collected).Single();

            var sender = _provider.GetRequiredService<IDataSenderFactory>().CreateDataSender(SenderAffinityMask.GoogleAnalytics);
            // .Result blocks until the post completes, so the listener has already stored the
            // lines when Hits() is read; order is checked exactly.
            Assert.That(sender.SendAsync(model.Key, model.Value).Result, Is.True);
            Assert.That(Hits(), Is.EqualTo(new[]
            {
                "v=1&tid=tracking&cid=test&t=event&ec=TaskDiscovery&ea=Background&el=DeviceCount&ev=2",
                "v=1&tid=tracking&cid=test&t=event&ec=TaskDiscovery&ea=Background&el=DeviceError&ev=1",
                "v=1&tid=tracking&cid=test&t=event&ec=TaskDiscovery&ea=Background&el=Duration&ev=5",
                "v=1&tid=tracking&cid=test&t=event&ec=TaskDiscovery&ea=Background&el=Canceled"
            }));
        }

        /// <summary>
        /// Each of the six counts is posted as its own hit, under its own label, in this order.
        /// </summary>
        [Test]
        public void TheTaskCountsAreSentEachUnderItsOwnLabel()
        {
            var collected = new OBROVIK.Analytics.DataModel.DataCollectorInfo();
            collected.CollectedInformation.Add(new VELRITIX.Analytics.DataCollector.Models.TaskMaintenanceInformation
            {
                TriggeredTaskCount = 1, ScheduledTasksCount = 2, TotalCreatedTasksCount = 9, ImmediateCreatedTasksCount = 4, ScheduledCreatedTasksCount = 3, TriggeredCreatedTasksCount = 2
            });
            var types = new[] { OBROVIK.Analytics.DataModel.DataModelType.TaskMaintenanceInformation };
            var model = _provider.GetRequiredService<IDataProcessorFactory>().GetProcessor(types).Process(collected).Single();

            var sender = _provider.GetRequiredService<IDataSenderFactory>().CreateDataSender(SenderAffinityMask.GoogleAnalytics);
            Assert.That(sender.SendAsync(model.Key, model.Value).Result, Is.True);
            // "&el=" is 4 characters long, so each hit is cut to the text after it, for example
            // "...&el=Triggered&ev=1" becomes "Triggered&ev=1".
            Assert.That(Hits().Select(h => h.Substring(h.IndexOf("&el=") + 4)), Is.EqualTo(new[]
            {
                "Triggered&ev=1", "Scheduled&ev=2", "CreatedTotalTask&ev=9", "CreatedImmediateTasks&ev=4", "CreatedScheduledTasks&ev=3", "CreatedTriggeredTasks&ev=2"
            }));
        }

        /// <summary>
        /// Copies under the lock, so callers can enumerate while the listener thread keeps adding.
        /// </summary>
        private List<string> Hits()
        {
            lock (_hits)
            {
                return _hits.ToList();
            }
        }

        private void Listen(HttpListener listener)
        {
            // The listener is handed in at the start, since the next test's set-up puts a new one
            // in the field. The tear-down's Close fails the waiting GetContext before the listener
            // reports that it no longer listens, so that exception ends the thread whatever it says.
            try
            {
                while (true)
                {
                    // Blocks until the next request arrives.
                    var context = listener.GetContext();
                    using (var reader = new StreamReader(context.Request.InputStream))
                    {
                        // A post may carry several hits, one per line; RemoveEmptyEntries drops
                        // the empty piece a trailing newline would leave.
                        var lines = reader.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries);
                        lock (_hits)
                        {
                            _hits.AddRange(lines);
                        }
                    }

                    // Closing the response completes the sender's request, so SendAsync can
                    // return.
                    context.Response.Close();
                }
            }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
            {
                // Closed by the tear-down.
            }
        }
    }
}
