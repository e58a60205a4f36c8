/*
 * Unit tests for the controller that uploads and imports data and serves import results. The
 * controller is built over a mocked request container and logger, and its import service comes
 * from a mocked IoC container as a Lazy that wraps a service mock. Each upload test first stubs
 * DevicesExists. When devices already exist, the response is 405 before the file is looked at.
 * Otherwise a missing file, a zero-length file or an empty file id from UploadFile gives 400, and
 * a non-empty id is returned as the response value.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using VELRITIX.Service.ImportMinezo.Controller;
using VELRITIX.Service.ImportMinezo.Service.Abstract;
using VELRITIX.Utility.DomainModel.ImportMinezo;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.ImportMINEZO.Controllrs
{
    [TestFixture]
    public class ImportMinezoControllerTests
    {
        private Mock<ILogger<ImportMinezoController>> _mockImportMinezoServiceLogger;
        private ImportMinezoController _sut;
        private Mock<IRequestContainer> _mockRequestContainer;
        private Mock<IImportMinezoService> _mockImportMinezoService;
        /// <summary>
        /// Built over the controller under test in SetUp and released in TearDown.
        /// </summary>
        private MockControllerContext _mockControllerContext;

        [SetUp]
        public void SetUp()
        {
            _mockImportMinezoServiceLogger = new Mock<ILogger<ImportMinezoController>>();
            _mockRequestContainer = new Mock<IRequestContainer>();
            // The service mock is not passed to the constructor; the controller reaches it only
            // through the IoC registration made below.
            _sut = new ImportMinezoController(_mockRequestContainer.Object, _mockImportMinezoServiceLogger.Object);
            
            _mockControllerContext = new MockControllerContext(_sut);
            _mockImportMinezoService = new Mock<IImportMinezoService>();
            var mockIoc = new Mock<IDependencyInjection>();

            IoC.CreateIoC(mockIoc.Object);
            // Returns takes a single Lazy created once per SetUp. Its factory reads the
            // _mockImportMinezoService field when the value is first requested, so the stubs that
            // each test adds to that mock are seen.
            mockIoc.Setup(o => o.GetLazy<IImportMinezoService>()).Returns(new System.Lazy<IImportMinezoService>(() => _mockImportMinezoService.Object));
        }

        [TearDown]
        public void TearDown()
        {
            _mockImportMinezoServiceLogger = null;
            _mockRequestContainer = null;
            _sut = null;
            _mockImportMinezoService = null;
            _mockControllerContext = null;
        }

        [TestCase(null)]
        public void DownloadResult_IncorrectTaskId(int taskId)
        {
            // The download action must reject this task id with a 400 BadRequestObjectResult.
            var actionResult = _sut.DownloadResult(taskId).Result;

            ClassicAssert.NotNull(actionResult);
            var badRequestResult = actionResult as BadRequestObjectResult;
            ClassicAssert.NotNull(badRequestResult);
            ClassicAssert.AreEqual(badRequestResult.StatusCode, StatusCodes.Status400BadRequest);
        }

        [OBROVIKTestCaseId("OBROVIK-666_16")]
        [OBROVIKTestCaseId("OBROVIK-666_25")]
        [Test]
        public void Upload_DevicesPresentInTheDb()
        {
            // Existing devices must stop the upload with 405 even though the file is null, so the
            // device check runs before any file check.
            _mockImportMinezoService.Setup(x => x.DevicesExists()).Returns(true);
            var actionResult = _sut.Upload(null).Result;

            ClassicAssert.NotNull(actionResult);
            var objectResult = actionResult as ObjectResult;
            ClassicAssert.NotNull(objectResult);
            ClassicAssert.AreEqual(objectResult.StatusCode, StatusCodes.Status405MethodNotAllowed);
        }

        [OBROVIKTestCaseId("OBROVIK-666_16")]
        [OBROVIKTestCaseId("OBROVIK-666_25")]
        [Test]
        public void Upload_BadFile()
        {
            _mockImportMinezoService.Setup(x => x.DevicesExists()).Returns(false);
            // With no devices present, a null file must give 400.
            var actionResult = _sut.Upload(null).Result;

            ClassicAssert.NotNull(actionResult);
            var badRequestResult = actionResult as BadRequestObjectResult;
            ClassicAssert.NotNull(badRequestResult);
            ClassicAssert.AreEqual(badRequestResult.StatusCode, StatusCodes.Status400BadRequest);
        }

        [OBROVIKTestCaseId("OBROVIK-666_16")]
        [OBROVIKTestCaseId("OBROVIK-666_25")]
        [Test]
        public void Upload_EmptyFile()
        {
            string fileId = "";

            _mockImportMinezoService.Setup(x => x.DevicesExists()).Returns(false);
            // The IFormFile mock is left unstubbed, so its Length is 0. Together with the empty
            // file id, this must give 400.
            _mockImportMinezoService.Setup(x => x.UploadFile(It.IsAny<IFormFile>())).Returns(Task.FromResult(fileId));

            var actionResult = _sut.Upload(new Mock<IFormFile>().Object).Result;

            ClassicAssert.NotNull(actionResult);
            var badRequestResult = actionResult as BadRequestObjectResult;
            ClassicAssert.NotNull(badRequestResult);
            ClassicAssert.AreEqual(badRequestResult.StatusCode, StatusCodes.Status400BadRequest);
        }

        [OBROVIKTestCaseId("OBROVIK-666_16")]
        [OBROVIKTestCaseId("OBROVIK-666_25")]
        [Test]
        public void Upload_IncorrectFile()
        {
            var file = new Mock<IFormFile>();
            // A non-zero length lets the file pass the size check, so the 400 below comes from the
            // empty id that UploadFile returns.
            file.Setup(x => x.Length).Returns(55);

            string fileId = "";

            _mockImportMinezoService.Setup(x => x.DevicesExists()).Returns(false);
            _mockImportMinezoService.Setup(x => x.UploadFile(It.IsAny<IFormFile>()))
                .Returns(Task.FromResult(fileId));

            var actionResult = _sut.Upload(file.Object).Result;

            ClassicAssert.NotNull(actionResult);
            var badRequestResult = actionResult as BadRequestObjectResult;
            ClassicAssert.NotNull(badRequestResult);
            ClassicAssert.AreEqual(badRequestResult.StatusCode, StatusCodes.Status400BadRequest);
        }

        [OBROVIKTestCaseId("OBROVIK-666_16")]
        [OBROVIKTestCaseId("OBROVIK-666_25")]
        [Test]
        public void Upload_NormalFlow()
        {
            var file = new Mock<IFormFile>();
            file.Setup(x => x.Length).Returns(55);            

            string fileId = "test";

            _mockImportMinezoService.Setup(x => x.DevicesExists()).Returns(false);
            _mockImportMinezoService.Setup(x => x.UploadFile(It.IsAny<IFormFile>()))
                .Returns(Task.FromResult(fileId));

            // The same setup as the previous test, except that UploadFile returns "test". The
            // controller must put that id unchanged into the ObjectResult value.
            var actionResult = _sut.Upload(file.Object).Result;

            ClassicAssert.NotNull(actionResult);
            var objectResult = actionResult as ObjectResult;
            ClassicAssert.NotNull(objectResult);
            ClassicAssert.AreEqual(objectResult.Value, fileId);
        }

        [OBROVIKTestCaseId("OBROVIK-666_16")]
        [OBROVIKTestCaseId("OBROVIK-666_25")]
        [TestCase(null)]
        [TestCase("")]
        public void StartImport_IncorrectFileId(string fileId)
        {            
            // A null or empty file id must be rejected with 400, and no stub is set on the service
            // for these cases.
            var actionResult = _sut.StartImport(fileId).Result;

            ClassicAssert.NotNull(actionResult);
            var badRequestResult = actionResult as BadRequestObjectResult;
            ClassicAssert.NotNull(badRequestResult);
            ClassicAssert.AreEqual(badRequestResult.StatusCode, StatusCodes.Status400BadRequest);
        }
    }
}
