using System;
using System.Collections.Generic;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using NUnit.Framework;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Manager.Task.Service;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.DbManager;
using VELRITIX.Service.DocumentBox;
using VELRITIX.Service.DocumentBox.Services;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// One document box job through the program's DocumentBoxService, registered by 069's
    /// activator: reading boxes the user unlocked is scheduled at the task manager as the operation
    /// the document box worker runs, with the parameters in the form the worker reads them (the
    /// password encrypted, as it decrypts it), and the boxes the worker stores (in Firebird, in a
    /// database of this fixture's own) come back through the service. Stand-in: the task manager
    /// client (its requests are kept); the job on the device needs a printer.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DocumentBoxTest
    {
        private static readonly DatabaseSettings Settings = TestDatabase.Settings;

        private static string connectionString;

        private readonly List<ScheduleTaskRequest> _scheduled = new List<ScheduleTaskRequest>();
        private ServiceProvider _provider;
        private IDocumentBoxService _service;

        [OneTimeSetUp]
        public void CreateDatabase()
        {
            connectionString = TestDatabase.Create("ndmdb_db");
        }

        [SetUp]
        public void SetUp()
        {
            _scheduled.Clear();
            var taskManager = new Mock<ITaskManagerClient>();
            taskManager.Setup(client => client.ScheduleTask(It.IsAny<ScheduleTaskRequest>()))
                .ReturnsAsync((ScheduleTaskRequest request) => { _scheduled.Add(request); return 70 + _scheduled.Count; });

            var services = new ServiceCollection();
            services.Configure<AppSettings>(settings =>
            {
                settings.DatabaseSettings = Settings;
                settings.ConnectionString = connectionString;
            });
            services.AddSingleton(taskManager.Object);
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));

            // The program's activator, as the bootstrapper runs it for the DOCUMENT_BOX feature.
            var activator = (ServiceActivator)Activator.CreateInstance(
                typeof(DocumentBoxServiceDescriptor).Assembly.GetType("VELRITIX.Service.DocumentBox.Activation.DocumentBoxServiceActivator"), true);
            activator.Initialize(services);

            _provider = services.BuildServiceProvider();
            IoC.CreateIoC(InversionOfControl.Instance(_provider));

            _service = _provider.GetRequiredService<IDocumentBoxService>();
        }

        [TearDown]
        public void TearDown()
        {
            _provider.Dispose();
        }

        [Test]
        public void UnlockedBoxesAreReadByTheWorkerAndComeBack()
        {
            var unlocked = new[] { new LockedDocumentBox { BoxNumber = 7, BoxType = BoxType.CustomBox, BoxPassword = "1234" } };

            var taskId = _service.GetBoxesDetails("dev-1", unlocked, "admin").Result;

            Assert.That(taskId, Is.EqualTo(71));
            var request = _scheduled.Single();
            Assert.That(request.CreatedBy, Is.EqualTo("admin"));
            Assert.That(request.Targets.Single().Target, Is.EqualTo("dev-1"));
            var operation = request.Operations.Single();
            Assert.That(operation.Type, Is.EqualTo(OperationType.DocumentBoxMoveFile));
            Assert.That(OperationServiceLocator.GetService(OperationType.DocumentBoxMoveFile), Is.EqualTo(ServiceName.DocumentBox));

            // ApplyLockedBoxesOperation reads its parameters this way and decrypts the password.
            var read = JsonHelpers.CreateFromJsonString<IEnumerable<LockedDocumentBox>>(operation.Parameters).Single();
            Assert.That((read.BoxNumber, read.BoxType), Is.EqualTo((7, BoxType.CustomBox)));
            Assert.That(read.BoxPassword, Is.Not.EqualTo("1234"));
            Assert.That(EncryptWithRijndaelAlgorithm.Instance.Decrypt(read.BoxPassword), Is.EqualTo("1234"));
            Assert.That(unlocked[0].BoxPassword, Is.EqualTo("1234"));

            // What the worker stores once it has read the device: the box list, then the details
            // of the unlocked box.
            var dataAccess = _provider.GetRequiredService<IDocumentBoxDataAccess>();
            var box = new DocumentBox { Number = 7, Type = BoxType.CustomBox, Name = "Invoices", Owner = "admin", IsPasswordRequired = true, FilesNumber = 0 };
            dataAccess.UpdateBoxes("dev-1", new[] { box }, new[] { "Local" });
            box.FilesNumber = 3;
            dataAccess.UpdateBoxes("dev-1", new[] { box });

            var stored = _service.GetBoxesResult("dev-1", unlocked).Single();
            Assert.That((stored.Number, stored.Type, stored.Name, stored.FilesNumber), Is.EqualTo((7, BoxType.CustomBox, "Invoices", 3)));
            Assert.That(_service.GetBoxes("dev-1", BoxType.CustomBox).Single().Name, Is.EqualTo("Invoices"));
        }

        [Test]
        public void UpdateBoxesMeetsTheLockOfAnotherSession()
        {
            var dataAccess = _provider.GetRequiredService<IDocumentBoxDataAccess>();
            var box = new DocumentBox { Number = 8, Type = BoxType.CustomBox, Name = "First", Owner = "admin" };
            dataAccess.UpdateBoxes("dev-2", new[] { box }, new[] { "Local" });

            // Another session has run UpdateBoxes' lock statement for the box, as UpdateBoxes runs it.
            using var other = new FirebirdDbController(connectionString);
            other.BeginTransaction();
            other.SelectMultiple(new DeviceQueries3.FirebirdQueryProvider2().GetUpdateLockCountSql(new[] { box }),
                DeviceQueries2.DocumentBoxParameters.BuildBoxListParameters(other, "dev-2", new List<DocumentBox> { box }).ToArray(), reader => 0);

            box.Name = "Second";
            Assert.That(() => dataAccess.UpdateBoxes("dev-2", new[] { box }), Throws.InstanceOf<FbException>());
        }
    }
}
