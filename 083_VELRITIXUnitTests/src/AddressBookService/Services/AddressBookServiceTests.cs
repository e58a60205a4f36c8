/*
 * Unit tests for the address book service that swap its collaborators for Moq mocks registered in
 * the static IoC container. The export and fetch tests check that the service returns the
 * temporary operation id produced by the task manager mock. The export result test checks that an
 * operation id resolves to the stream held in file storage. SetUp rebuilds every mock and the
 * service before each test, so setups made in one test never carry into another. The service
 * receives only the logger directly, so the tests rely on the IoC registrations for everything
 * else.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using Moq;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.AddressBook.Services;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;

namespace VELRITIX.UnitTests.AddressBookService.Services
{
    [TestFixture]
    public class AddressBookServiceTests
    {
        private Mock<ILogger<VELRITIX.Service.AddressBook.Services.AddressBookService>> _logger;
        private Mock<IAddressBookDataAccess> _addressBookDataAccess;
        private Mock<ITaskManagerClient> _taskManagerClient;
        private Mock<IFileStorage> _fileStorage;
        private IAddressBookService _iAddressBookService;

        [SetUp]
        public void SetUp()
        {
            _logger = new Mock<ILogger<VELRITIX.Service.AddressBook.Services.AddressBookService>>();

            _addressBookDataAccess = new Mock<IAddressBookDataAccess>();
            _taskManagerClient = new Mock<ITaskManagerClient>();
            Mock<IDependencyInjection> dependencyMock = new Mock<IDependencyInjection>();
            // The container is created with the dependency mock before its setups are added. This
            // works because Moq applies later setups to the same mock instance that was already
            // registered.
            IoC.CreateIoC(dependencyMock.Object);

            dependencyMock.Setup(o => o.Get<IAddressBookDataAccess>()).Returns(_addressBookDataAccess.Object);
            dependencyMock.Setup(o => o.Get<ITaskManagerClient>()).Returns(_taskManagerClient.Object);
            dependencyMock.Setup(o => o.GetLazy<Microsoft.Extensions.Logging.ILogger<PasswordProvider>>()).Returns(new Lazy<Microsoft.Extensions.Logging.ILogger<PasswordProvider>>(() => new Mock<ILogger<PasswordProvider>>().Object));
            _fileStorage = new Mock<IFileStorage>();
            // The lazy factory calls FileStorageMock only on first Value access. That method reads
            // the _fileStorage field assigned just above, so the file storage mock of the current
            // test is the one handed out.
            dependencyMock.Setup(o => o.GetLazy<IFileStorage>()).Returns(new Lazy<IFileStorage>(FileStorageMock));

            _iAddressBookService = new VELRITIX.Service.AddressBook.Services.AddressBookService(_logger.Object);
        }
        [Test]
        [TestCase(OperationType.ExportDevicesAddressBookCSV)]
        [TestCase(OperationType.ExportDevicesAddressBookPDF)]
        [TestCase(OperationType.ExportDevicesAddressBookHTML)]
        public void ExportAddressBook(OperationType operationType)
        {
            string deviceId = "testDevice";
            int opTempId = 10;
            _taskManagerClient.Setup(x => x.ScheduleTask(It.IsAny<ScheduleTaskRequest>()))
                .Returns(Task.FromResult(opTempId));
            // It.IsAny used outside a setup simply evaluates to the default string, so the last
            // argument is null. Result waits for the service task to finish.
            int? result = _iAddressBookService.ExportAddressBook(deviceId, operationType, null, "admin",It.IsAny<string>()).Result;
            ClassicAssert.NotNull(result);
            // The mock schedules id 10, so for each of the three export formats the nullable
            // result must equal that same 10.
            ClassicAssert.AreEqual(result, opTempId);
        }

        [Test]
        public void GetAddressBook()
        {
            string deviceId = "testDevice";
            int opTempId = 10;
            _taskManagerClient.Setup(x => x.ScheduleTask(It.IsAny<ScheduleTaskRequest>()))
                .Returns(Task.FromResult(opTempId));
            int? result = _iAddressBookService.GetAddressBook(deviceId, "admin").Result;
            ClassicAssert.NotNull(result);
            ClassicAssert.AreEqual(result, opTempId);
        }

        [Test]
        public void ExportAddressBookResult()
        {
            int tempOpId = 1;
            // The chain under test: temporary operation 1 yields one result whose jsonResult "aa"
            // maps, for the CSV sub-operation, to "fileId". Storage then resolves "fileId" to
            // fileStreamMemory.
            _taskManagerClient.Setup(x => x.GetTempOpDetails(tempOpId))
                .Returns(Task.FromResult((IEnumerable<TempOperationResult>)new TempOperationResult[]
                    { new TempOperationResult() { jsonResult = "aa", target= "device1" } }));
            _taskManagerClient.Setup(x => x.GetResultFromJsonResult("aa", SubOperationType.ExportDevicesAddressBookCSV))
                .Returns("fileId");
            MemoryStream fileStreamMemory = new MemoryStream();
            _fileStorage.Setup(x => x.RetrieveFile("fileId"))
                .Returns(Task.FromResult(new OBROVIK.Utility.FileStorage.Models.FileEntry()
                { FileStream = fileStreamMemory }));
            Stream fileStream = _iAddressBookService.ExportAddressBook(tempOpId).Result;
            // MemoryStream does not override Equals, so this passes only when the returned stream
            // is the very instance the storage mock produced.
            ClassicAssert.AreEqual(fileStreamMemory, fileStream);
        }
        private IFileStorage FileStorageMock()
        {
            return _fileStorage.Object;
        }
    }
}
