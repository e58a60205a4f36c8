/*
 * Runs one cloud access job through the feature's controller and service, with the feature's
 * services registered by the program's own activator. The setup runs in three stages: OneTimeSetUp
 * creates a Firebird database for the fixture, each SetUp builds a fresh service provider and
 * installs it as the global IoC container, and TearDown disposes that provider. A mocked task
 * manager records every ScheduleTask request and returns ids counting up from 41, so tests can
 * check what the controller scheduled. Other tests drive the worker's operation handlers with a
 * mocked device controller, and one round-trips an exported template file through upload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Claims;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using NUnit.Framework;
using OBROVIK.Manager.Task.Service;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using CloudAccessObj = VELRITIX.AccessDevice.CloudAccessController.CloudAccessObj;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.DbManager;
using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;
using VELRITIX.Service.CloudAccess;
using VELRITIX.Service.CloudAccess.Controllers;
using VELRITIX.Service.CloudAccess.Services;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.CloudAccess;
using VELRITIX.Worker.CloudAccess.Services;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// One cloud access job through the program's CloudAccessController and CloudAccessService,
    /// registered by 024's activator: the settings read is scheduled at the task manager as the
    /// operation the cloud access worker runs, the connections the worker stores (in Firebird, in a
    /// database of this fixture's own) come back through the controller, a submission reaches the
    /// worker's form of its parameters, and a template file goes out and back in. Stand-ins: the
    /// task manager client (its requests are kept) and the worker service (the job on the device
    /// needs a printer).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class CloudAccessTest
    {
        /// <summary>
        /// The shared test database settings, copied into AppSettings for every provider.
        /// </summary>
        private static readonly DatabaseSettings Settings = TestDatabase.Settings;

        /// <summary>
        /// Set once per fixture and reused by every SetUp, so all tests share one database.
        /// </summary>
        private static string connectionString;

        /// <summary>
        /// Requests the task manager mock received during the current test. It is cleared in SetUp.
        /// </summary>
        private readonly List<ScheduleTaskRequest> _scheduled = new List<ScheduleTaskRequest>();
        /// <summary>
        /// A new provider for each test, disposed in TearDown.
        /// </summary>
        private ServiceProvider _provider;
        private CloudAccessController _controller;

        [OneTimeSetUp]
        public void CreateDatabase()
        {
            // Creates the fixture's database and keeps its connection string.
            connectionString = TestDatabase.Create("ndmdb_ca");
        }

        [SetUp]
        public void SetUp()
        {
            _scheduled.Clear();
            var taskManager = new Mock<ITaskManagerClient>();
            // The returned id is 40 plus the number of requests so far, so a test's first schedule
            // gets 41 and a second gets 42.
            taskManager.Setup(client => client.ScheduleTask(It.IsAny<ScheduleTaskRequest>()))
                .ReturnsAsync((ScheduleTaskRequest request) => { _scheduled.Add(request); return 40 + _scheduled.Count; });

            var services = new ServiceCollection();
            // The feature's data access reads the database settings and connection string from
            // these options.
            services.Configure<AppSettings>(settings =>
            {
                settings.DatabaseSettings = Settings;
                settings.ConnectionString = connectionString;
            });
            services.AddSingleton(taskManager.Object);
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            // For any key, the localizer returns a mocked language localizer, so services that
            // localize text get a non-null object.
            services.AddSingleton(Mock.Of<OBROVIK.Utility.Common.Email.Abstract.ILocalizer>(localizer => localizer.Get(It.IsAny<string>()) == Mock.Of<OBROVIK.Utility.Common.Email.Abstract.ILanguageLocalizer>()));

            // The program's activator, as the bootstrapper runs it for the CloudAccess feature.
            var activator = (ServiceActivator)Activator.CreateInstance(
                typeof(CloudAccessServiceDescriptor).Assembly.GetType("VELRITIX.Service.CloudAccess.Activation.CloudAccessServiceActivator"), true);
            // Must run before BuildServiceProvider, because it adds the feature's registrations to
            // this collection.
            activator.Initialize(services);

            _provider = services.BuildServiceProvider();
            // Code that resolves through the global IoC container sees the same registrations as
            // _provider.
            IoC.CreateIoC(InversionOfControl.Instance(_provider));

            // The controller takes its service from the provider, while the request container and
            // worker service are mocks. The user's Name claim "admin" is what ends up as the
            // request's CreatedBy.
            _controller = new CloudAccessController(_provider.GetRequiredService<ICloudAccessService>(), Mock.Of<IRequestContainer>(),
                NullLogger<CloudAccessController>.Instance, Mock.Of<ICloudAccessWorkerService>())
            {
                ControllerContext = new ControllerContext
                {
                    HttpContext = new DefaultHttpContext { User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, "admin") }, "test")) }
                }
            };
        }

        [TearDown]
        public void TearDown()
        {
            // Releases the provider's singletons before the next SetUp builds new ones.
            _provider.Dispose();
        }

        [Test]
        public void SettingsReadIsScheduledForTheWorkerAndItsResultComesBack()
        {
            // Scheduling the settings read for dev-1 returns the task id the task manager gave.
            var result = _controller.GetCloudSettingsAsync("dev-1").Result;

            // 41 is the first id the task manager mock hands out.
            Assert.That(((OkObjectResult)result).Value, Is.EqualTo(41));
            // Single also asserts that exactly one task was scheduled.
            var request = _scheduled.Single();
            Assert.That(request.CreatedBy, Is.EqualTo("admin"));
            Assert.That(request.Targets.Single().Target, Is.EqualTo("dev-1"));
            Assert.That(request.Operations.Single().Type, Is.EqualTo(OperationType.GetCloudAccess));
            // The operation type maps to the cloud access service, which is where the worker runs
            // it.
            Assert.That(OperationServiceLocator.GetService(OperationType.GetCloudAccess), Is.EqualTo(ServiceName.CloudAccess));

            // What the worker's GetCloudAccess handler stores once it has read the device.
            _provider.GetRequiredService<ICloudAccessDataAccess>().UpdateCloudAccess("dev-1", new List<CloudAccessItem>
            {
                new CloudAccessItem { CloudId = 3, CloudName = "Stand-in cloud", CloudSubName = "Sub", CloudHostName = "cloud.invalid", CloudPortNumber = 443 }
            });

            // GetCloudSettingsResult reads the connections stored for dev-1 back from the
            // database.
            var stored = (List<CloudAccessObj>)((OkObjectResult)_controller.GetCloudSettingsResult("dev-1")).Value;

            // Compares the five fields as tuples, so each of them must survive the database round
            // trip.
            Assert.That(stored.Select(c => (c.CloudId, c.CloudName, c.CloudSubName, c.CloudHostName, c.CloudPortNumber)),
                Is.EqualTo(new[] { (3, "Stand-in cloud", "Sub", "cloud.invalid", 443) }));
        }

        [Test]
        public void SubmissionReachesTheWorkerAsItReadsIt()
        {
            // An addition with CloudId 0 and a deletion of id 2. EditedItems is left unset.
            var data = new SubmittingData
            {
                TaskName = "Clouds of dev-1",
                AddedItems = new[] { new CloudAccessItem { CloudId = 0, CloudName = "New", CloudHostName = "new.invalid", CloudPortNumber = 8443 } },
                DeletedItems = new[] { new CloudAccessItem { CloudId = 2, CloudName = "Old" } }
            };

            var result = _controller.Submit("dev-1", data).Result;

            // The submission is scheduled as the first task, so its id is 41.
            Assert.That(((OkObjectResult)result).Value, Is.EqualTo(41));
            var request = _scheduled.Single();
            Assert.That(request.TaskName, Is.EqualTo("Clouds of dev-1"));
            var operation = request.Operations.Single();
            // A submission is scheduled as a single AddCloudAccess operation that carries all
            // three lists.
            Assert.That(operation.Type, Is.EqualTo(OperationType.AddCloudAccess));
            Assert.That(OperationServiceLocator.GetService(OperationType.AddCloudAccess), Is.EqualTo(ServiceName.CloudAccess));

            // CloudAccessWorkerService reads AddCloudAccess parameters this way.
            var read = JsonHelpers.CreateFromJsonString<SubmittingData>(operation.Parameters);
            // The parameters are the SubmittingData serialized to JSON, so the lists come back
            // field by field.
            Assert.That(read.AddedItems.Single().CloudHostName, Is.EqualTo("new.invalid"));
            Assert.That(read.DeletedItems.Single().CloudId, Is.EqualTo(2));
            // The unset list stays null in the parameters, rather than becoming empty.
            Assert.That(read.EditedItems, Is.Null);
        }

        [Test]
        public void AConnectionGoesToTheDeviceWithItsOwnSubName()
        {
            // 090's worker for the operation the submission schedules, replacing the device's
            // connections; its device controller is a stand-in that keeps what it is given.
            var added = new List<CloudAccessObj>();
            // The mocked device controller.
            var device = new Mock<VELRITIX.AccessDevice.CloudAccessController.ICloudAccessController>();
            // Collects every list of connections handed to the device.
            device.Setup(c => c.AddCloudAccessConnection(It.IsAny<List<CloudAccessObj>>())).Callback((List<CloudAccessObj> connections) => added.AddRange(connections));
            // Replace mode, with one connection that has a sub name.
            var info = new CloudAccessInfo
            {
                MergingOptions = MergingOptions.Replace,
                CloudAccess = new[] { new CloudAccessItem { CloudId = 3, CloudName = "Stand-in cloud", CloudSubName = "Sub", CloudHostName = "cloud.invalid", CloudPortNumber = 443 } }
            };

            // The worker for dev-1 takes the mocked device controller and a no-op callback, and
            // executes the JSON-serialized info.
            new App.CloudAccessSync.CloudAccessWorker("dev-1", null, device.Object, null, null, _ => { }).Execute(JsonHelpers.Serialize(info));

            // The sub name given in the template reaches the device unchanged.
            Assert.That(added.Select(c => (c.CloudName, c.CloudSubName)), Is.EqualTo(new[] { ("Stand-in cloud", "Sub") }));
        }

        [Test]
        public void AnAdditionTheDeviceRefusesWithAnUnknownMessageFailsAsAnUnknownError()
        {
            // 090's worker for the operation the submission schedules; the device controller refuses the addition.
            var device = new Mock<VELRITIX.AccessDevice.CloudAccessController.ICloudAccessController>();
            // The device controller refuses with a message the handler has no mapping for.
            device.Setup(c => c.AddCloudAccessConnection(It.IsAny<List<CloudAccessObj>>())).Throws(new VELRITIX.AccessDevice.DeviceController.DeviceControllerException("UNEXPECTED_RESPONSE"));
            // A single addition, so the handler calls AddCloudAccessConnection.
            var data = new SubmittingData { AddedItems = new[] { new CloudAccessItem { CloudId = 0, CloudName = "New", CloudHostName = "new.invalid", CloudPortNumber = 8443 } } };

            // The factory picks the handler for AddCloudAccess.
            var result = App.CloudAccessSync.OperationHandlerBase.Create(OperationType.AddCloudAccess, "dev-1", null, device.Object, null, null, _ => { }).Execute(JsonHelpers.Serialize(data));

            // An unmapped device message ends as Failed with UnknownError.
            Assert.That((result.Status, result.StatusInfo), Is.EqualTo((OBROVIK.Worker.Base.Models.OperationExecutionStatus.Failed, OperationStatusInfo.UnknownError)));
        }

        [Test]
        public void TemplateGoesOutAndBackIn()
        {
            // Replace mode, with one connection that has every field set.
            var info = new CloudAccessInfo
            {
                MergingOptions = MergingOptions.Replace,
                CloudAccess = new[] { new CloudAccessItem { CloudId = 1, CloudName = "A", CloudSubName = "a", CloudHostName = "a.invalid", CloudPortNumber = 80 } }
            };

            // Copies the exported file into a separate stream.
            var file = new MemoryStream();
            ((FileStreamResult)_controller.ExportFile(info).Result).FileStream.CopyTo(file);
            // Rewound, since CopyTo leaves the position at the end, and both the parser and the
            // upload read from the start.
            file.Position = 0;

            // The automatic configuration package tells the file by its root.
            Assert.That(new VELRITIX.Manager.AutomaticConfiguration.FileParser.FileParser().GetFeatureService(file), Is.EqualTo(MultiSetFeatures.DeviceCloudAccess));

            // Uploading the same bytes returns the parsed CloudAccessInfo.
            var loaded = (CloudAccessInfo)((OkObjectResult)_controller.UploadFile(new FormFile(file, 0, file.Length, "file", "CloudAccess.xml")).Result).Value;

            // The merging option survives the round trip.
            Assert.That(loaded.MergingOptions, Is.EqualTo(MergingOptions.Replace));
            Assert.That(loaded.CloudAccess.Select(c => (c.CloudId, c.CloudName, c.CloudSubName, c.CloudHostName, c.CloudPortNumber)),
                Is.EqualTo(new[] { (1, "A", "a", "a.invalid", 80) }));

            // A changed byte breaks the checksum, and the controller answers 400.
            var tampered = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(
                System.Text.Encoding.UTF8.GetString(file.ToArray()).Replace("a.invalid", "b.invalid")));
            // ToArray returns the whole buffer whatever the position, so the altered copy holds
            // the full file. Replacing "a.invalid" with "b.invalid" keeps the length and changes
            // one character.
            Assert.That(_controller.UploadFile(new FormFile(tampered, 0, tampered.Length, "file", "CloudAccess.xml")).Result, Is.InstanceOf<BadRequestObjectResult>());
        }
    }
}
