/*
 * NUnit tests for the database backup and restore service, with every collaborator mocked through
 * Moq. SetUp builds fresh mocks, registers a mocked container that can hand out the task data
 * access, and passes all the mocks directly to the service constructor. TearDown drops every
 * reference so the next test starts from new mocks. One test checks that the backup configuration
 * comes from the worker service. The others check that empty or null backup folder, file name and
 * file list inputs are rejected with an ArgumentException.
 */
using Moq;
using OBROVIK.Service.BackupRestore;
using OBROVIK.Service.BackupRestore.Services;
using OBROVIK.UnitTests.Core.ExtensionsTests;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.BackupRestore;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.BackupRestore.Services;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Collections.Generic;
using OBROVIK.DataAccess.Data.Abstract;

namespace OBROVIK.UnitTests.BackupRestoreService.Services
{
    [TestFixture]
    public class BackupRestoreDbServiceTests
    {
        private IBackupRestoreDbService _backupRestoreDbService;
        private Mock<IBackupRestoreWorkerService> _backupRestoreWorkerServiceMock;
        private Mock<ITaskManagerClient> _taskManagerClientMock;
        private Mock<ITaskDataAccess> _taskDataAccessMock;
        private Mock<ISystemDataAccess> _systemDataAccessMock;
        private Mock<ISystemConfigurationDataAccess> _systemConfigDataAccessMock;

        [SetUp]
        public void SetUp()
        {
            _taskManagerClientMock = new Mock<ITaskManagerClient>();
            var loggerMock = new Mock<Microsoft.Extensions.Logging.ILogger<BackupRestoreDbController>>();
            _taskDataAccessMock = new Mock<ITaskDataAccess>();
            _systemDataAccessMock = new Mock<ISystemDataAccess>();
            _systemConfigDataAccessMock = new Mock<ISystemConfigurationDataAccess>();
            _backupRestoreWorkerServiceMock = new Mock<IBackupRestoreWorkerService>();

            // The container mock is installed globally before any test runs. Only ITaskDataAccess
            // is set up on it, so any other type requested from the container returns Moq's
            // default value.
            var depMock = new Mock<IDependencyInjection>();
            IoC.CreateIoC(depMock.Object);
            depMock.Setup(o => o.Get<ITaskDataAccess>()).Returns(_taskDataAccessMock.Object);

            // The service receives its dependencies through the constructor in this order. A
            // logger mock of the controller's logger type fills the final argument.
            _backupRestoreDbService = new BackupRestoreDbService(
                _taskDataAccessMock.Object,
                _taskManagerClientMock.Object,
                _systemDataAccessMock.Object,
                _systemConfigDataAccessMock.Object,
                _backupRestoreWorkerServiceMock.Object,
                loggerMock.Object);
        }


        [TearDown]
        public void TearDown()
        {
            _backupRestoreDbService = null;
            _backupRestoreWorkerServiceMock = null;
            _taskManagerClientMock = null;
            _taskDataAccessMock = null;
            _systemDataAccessMock = null;
            _systemConfigDataAccessMock = null;
        }

        [Test]
        public void GetBackupConfiguration_NormalFlow()
        {
            var expectedConfiguration = new BackupConfiguration() { BackupPath = @"C:\TempBackupFolder\" };
            // It.IsAny accepts either flag value, so the test holds no matter which boolean the
            // service passes to the worker.
            _backupRestoreWorkerServiceMock
                .Setup(x => x.GetBackupConfiguration(It.IsAny<bool>()))
                .Returns(expectedConfiguration);

            var retrievedConfiguration = _backupRestoreDbService.GetBackupConfiguration();

            ClassicAssert.NotNull(retrievedConfiguration);
            ClassicAssert.IsInstanceOf<BackupConfiguration>(retrievedConfiguration);
            // AreEqual compares with Equals. This requires the result to match the configuration
            // the worker mock returned, with BackupPath C:\TempBackupFolder\.
            ClassicAssert.AreEqual(expectedConfiguration, retrievedConfiguration);
        }

        /// <summary>
        /// A TestCase with no arguments runs this method once as a single parameterless case.
        /// </summary>
        [TestCase()]
        public void SetBackupFolder_EmptyStorageFolder_ThrowsArgumentException()
        {
            Assert.Throws<ArgumentException>(() =>
            {
                _backupRestoreDbService.SetBackupFolder(string.Empty);
            });
        }

        [Test]
        public void GetBackup_FileNameIsNullOrEmpty_ThrowsFileNotFoundException()
        {
            // Assert.Throws matches the exact exception type. If the service threw a derived type
            // such as ArgumentNullException for either the empty or the null file name, this check
            // would fail.
            Assert.Throws<ArgumentException>(() =>
            {
                _backupRestoreDbService.GetBackup(string.Empty);
            });
            Assert.Throws<ArgumentException>(() =>
            {
                _backupRestoreDbService.GetBackup(null);
            });
        }

        [Test]
        public void DeleteFiles_FileNamesListIsNullOrEmpty_ThrowsFileNotFoundException()
        {
            // A null list and an empty list are checked separately. Each must throw
            // ArgumentException before the service acts on the missing file names.
            Assert.Throws<ArgumentException>(() =>
            {
                _backupRestoreDbService.DeleteFiles(null);
            });

            Assert.Throws<ArgumentException>(() =>
            {
                _backupRestoreDbService.DeleteFiles(new List<string>());
            });
        }
    }
}
