/*
 * Unit tests for ImportMinezoService that run its upload, import-scheduling and device-check calls
 * against Moq mocks instead of real storage, task manager and data access. SetUp builds fresh
 * mocks and a mocked dependency container that hands them to the service, so each test only adds
 * the stubs its own path needs. Each test then calls one service method, blocks on the result and
 * asserts what came back.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.ImportMinezo.Service.Abstract;
using VELRITIX.Service.ImportMinezo.Service;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.System.Models;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace VELRITIX.UnitTests.ImportMINEZO.Services
{
    [TestFixture]
    public class ImportMinezoServiceTests
    {
        /// <summary>
        /// Every mock is recreated in SetUp before each test, so stubs and recorded calls from one
        /// test cannot leak into the next.
        /// </summary>
        private Mock<ILogger<ImportMinezoService>> _logger;
        private Mock<IFileStorage> _fileStorage;
        private Mock<ITaskManagerClient> _taskManagerClient;
        private Mock<IDeviceDataAccess> _deviceDataAccess;
        private Mock<ISystemDataAccess> _systemDataAccess;
        private Mock<ILocalizer> _localizer;

        private IImportMinezoService _importMinezoService;

        [SetUp]
        public void SetUp()
        {
            _fileStorage = new Mock<IFileStorage>();
            _taskManagerClient = new Mock<ITaskManagerClient>();
            _deviceDataAccess = new Mock<IDeviceDataAccess>();
            _localizer = new Mock<ILocalizer>();
            _systemDataAccess = new Mock<ISystemDataAccess>();
            _logger = new Mock<ILogger<ImportMinezoService>>();

            // The service takes no constructor arguments and resolves its dependencies through the
            // static IoC container, so every mock must be registered before the service is built
            // below.
            var di = new Mock<IDependencyInjection>();
            // The container is registered before the Setup calls. This still works because the
            // setups apply to the same mock object the container already holds.
            IoC.CreateIoC(di.Object);
            // The lambdas read the fields only when the service first asks for Lazy.Value, so they
            // pick up the mocks created in this run of SetUp.
            di.Setup(o => o.GetLazy<IFileStorage>()).Returns(new Lazy<IFileStorage>(() => _fileStorage.Object));
            // ISystemDataAccess is resolved eagerly through Get, unlike the other services, which
            // are resolved through GetLazy.
            di.Setup(o => o.Get<ISystemDataAccess>()).Returns(_systemDataAccess.Object);
            di.Setup(o => o.GetLazy<ITaskManagerClient>()).Returns(new Lazy<ITaskManagerClient>(() => _taskManagerClient.Object));
            di.Setup(o => o.GetLazy<IDeviceDataAccess>()).Returns(new Lazy<IDeviceDataAccess>(() => _deviceDataAccess.Object));
            di.Setup(o => o.GetLazy<ILocalizer>()).Returns(new Lazy<ILocalizer>(() => _localizer.Object));
            di.Setup(o => o.GetLazy<ILogger<ImportMinezoService>>()).Returns(new Lazy<ILogger<ImportMinezoService>>(() => _logger.Object));
            _importMinezoService = new ImportMinezoService();
        }

        [TearDown]
        public void TearDown()
        {
            _logger = null;
            _importMinezoService = null;
            _fileStorage = null;
            _taskManagerClient = null;
            _deviceDataAccess = null;
            _localizer = null;
        }

        [TestCase(5)]
        public void StartImport_NormalFlow(int expectedTaskId)
        {
            // The scheduled task id from the mock should come back unchanged from StartImport,
            // whatever arguments it is given.
            _taskManagerClient.Setup(x => x.ScheduleTask(It.IsAny<ScheduleTaskRequest>())).Returns(Task.FromResult(expectedTaskId));

            // Result blocks until the asynchronous call finishes, so any exception from the
            // service surfaces here, wrapped in an AggregateException.
            var taskId = _importMinezoService.StartImport("", "").Result;
            ClassicAssert.AreEqual(expectedTaskId, taskId);
        }

        [OBROVIKTestCaseId("OBROVIK-666_16")]
        [OBROVIKTestCaseId("OBROVIK-666_25")]
        [TestCase("fileid")]
        public void UploadFile_NormalFlow(string expectedFileId)
        {
            var formFileMock = new Mock<IFormFile>();
            formFileMock.Setup(x => x.Length).Returns(55);
            // The helper builds a zip stream holding one entry named data.sql. This is the entry
            // name the normal flow expects the upload to accept.
            var fileStream = ImportMinezoZipFileHelper.GetZipFileStreamWithContent("data.sql");
            formFileMock.Setup(x => x.OpenReadStream()).Returns(fileStream);
            var storeFileResult = new StoreFileResult() { UniqueFileIdentifier = expectedFileId };
            _fileStorage.Setup(x => x.StoreFile(It.IsAny<FileDescriptor>())).Returns(Task.FromResult(storeFileResult));
            // Supplies the system information for the upload path. Without this setup, the loose
            // mock would return null for it.
            _systemDataAccess.Setup(x => x.GetSystemInformation()).Returns(new SystemInformation
            {
                DatabaseType = DatabaseType.PostgreSQL,
                DatabaseName = DatabaseName.FleetAdministration
            });

            var fileId = _importMinezoService.UploadFile(formFileMock.Object).Result;
            ClassicAssert.AreEqual(expectedFileId, fileId);
            // A Verify call with no Times argument passes if StoreFile was called at least once.
            _fileStorage.Verify(x => x.StoreFile(It.IsAny<FileDescriptor>()));
        }

        [OBROVIKTestCaseId("OBROVIK-666_16")]
        [OBROVIKTestCaseId("OBROVIK-666_25")]
        [TestCase("fileid")]
        public void UploadFile_NotValidFile(string expectedFileId)
        {
            var formFileMock = new Mock<IFormFile>();
            formFileMock.Setup(x => x.Length).Returns(55);
            // The same setup as the normal flow, except that the zip entry has a different name.
            // That alone must make UploadFile return null.
            var fileStream = ImportMinezoZipFileHelper.GetZipFileStreamWithContent("incoretfilename.sql");
            formFileMock.Setup(x => x.OpenReadStream()).Returns(fileStream);
            _systemDataAccess.Setup(x => x.GetSystemInformation()).Returns(new SystemInformation
            {
                DatabaseType = DatabaseType.PostgreSQL,
                DatabaseName = DatabaseName.FleetAdministration
            });

            ClassicAssert.IsNull(_importMinezoService.UploadFile(formFileMock.Object).Result);
        }

        [TestCase(true)]
        [TestCase(true)]
        public void DevicesExists_True(bool expectedResult)
        {
            // The mocked data access result is expected to pass straight through DevicesExists.
            _deviceDataAccess.Setup(x => x.DevicesExists()).Returns(expectedResult);

            var result = _importMinezoService.DevicesExists();

            ClassicAssert.AreEqual(expectedResult, result);
        }
    }
}
