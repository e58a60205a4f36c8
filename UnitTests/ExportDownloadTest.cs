using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using Newtonsoft.Json;
using NUnit.Framework;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using VELRITIX.DataAccess.Data.MediaCatalog;
using VELRITIX.Service.MediaCatalog.Services;
using VELRITIX.Utility.DomainModel.MediaCatalog;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The download of an export task's file: the service looks the file id up in the result the
    /// worker gave the task manager (its JSON, as the worker base sends it), under the sub
    /// operation the worker wrote it. The file storage is the program's, in a folder of its own.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ExportDownloadTest
    {
        private const int TaskId = 7;
        private OperationExecutionResult _result;

        [SetUp]
        public void SetUp()
        {
            // The task manager answers what the task's operation stored: the value of a sub
            // operation by its type, and the result JSON.
            var taskManager = new Mock<ITaskManagerClient>();
            taskManager.Setup(t => t.GetResultForTempOperation(TaskId, It.IsAny<SubOperationType>()))
                .Returns((int id, SubOperationType type) => Task.FromResult(_result.OperationOutputResult.SubOperation.Single(s => s.Type == type).Value));
            taskManager.Setup(t => t.GetTempOpDetails(TaskId))
                .Returns(() => Task.FromResult<IEnumerable<TempOperationResult>>(new[] { new TempOperationResult { jsonResult = JsonConvert.SerializeObject(_result.OperationOutputResult) } }));
            taskManager.Setup(t => t.GetResultFromJsonResult(It.IsAny<string>(), It.IsAny<SubOperationType>()))
                .Returns((string json, SubOperationType type) => new TaskManagerClient(Mock.Of<IRegistryClient>()).GetResultFromJsonResult(json, type));
            IoC.CreateIoC(InversionOfControl.Instance(new ServiceCollection().AddLogging().AddSingleton(taskManager.Object)
                .AddSingleton<IFileStorage>(new FileStorage(Path.Combine(Path.GetTempPath(), "export-download-files"))).BuildServiceProvider()));
        }

        [Test]
        public void AnExportedSizeListIsDownloaded()
        {
            var dataAccess = new Mock<IMediaCatalogDataAccess>();
            dataAccess.Setup(d => d.GetSizeProfile("dev-1")).Returns(new List<SizeProfileItem> { new SizeProfileItem { ID = "8001", Name = "Card", DimensionX = "85", DimensionY = "54" } });
            _result = new DeviceMediaCatalog.SizeProfileExporter("dev-1", null, null, null, dataAccess.Object, progress => { })
                .Execute("{\"sizeProfileIds\":[],\"fileFormat\":\"csv\"}");

            var file = new MediaCatalogService(NullLogger<MediaCatalogService>.Instance).ExportSizeListFile(TaskId).Result;

            using var reader = new StreamReader(file.FileStream);
            Assert.That(reader.ReadToEnd(), Does.Contain("\"Card\",\"85\""));
        }

        [Test]
        public void AnExportedAddressBookIsDownloaded()
        {
            var stored = IoC.Instance().Get<IFileStorage>().StoreFile(new FileDescriptor
            {
                FileStream = new MemoryStream(new byte[] { (byte)'k' }), FileType = FileType.CSVExport, FriendlyFileName = "keys.csv"
            }).Result;
            // What 087's worker gives for a done export.
            _result = TaskResultHelper.GetOkResult(SubOperationType.AddressBookExport, stored.UniqueFileIdentifier);

            using var file = new Service.AddressBook.Services.AddressBookService(NullLogger<Service.AddressBook.Services.AddressBookService>.Instance).ExportAddressBook(TaskId).Result;

            Assert.That(file?.ReadByte(), Is.EqualTo('k'));
        }
    }
}
