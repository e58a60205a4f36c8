/*
 * Tests the firmware upgrade controller's package-upload and firmware-update actions against
 * mocked services. SetUp builds new mocks and a new controller before every test, so no stub or
 * state carries over between tests. The two success tests stub IFirmwareUpgradeService and expect
 * the returned ObjectResult to carry the stubbed PackageValidationResult. The other tests pass a
 * null file, an empty device list, view id 0 or a null request without any stubs and expect status
 * 400. Every async action is awaited by blocking on Result.
 */
using System.IO;
using System.Threading.Tasks;
using VELRITIX.Service.FirmwareUpgrade.Controllers;
using VELRITIX.Service.FirmwareUpgrade.Services;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using VELRITIX.Worker.FirmwareUpgrade.Services.Abstract;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System.Linq;

namespace VELRITIX.UnitTests.DeviceFirmwareUpgradeService.Controllers
{
    [TestFixture]
    public class FirmwareUpgradeControllerTests
    {
        private Mock<ILogger<FirmwareUpgradeController>> _loggerMock;
        private Mock<IRequestContainer> _requestContainerMock;
        private Mock<IFirmwareUpgradeService> _firmwareUpgradeServiceMock;
        private Mock<IFwUpgradeService> _fwUpgradeServiceMock;
        private FirmwareUpgradeController _firmwareUpgradeController;
        private MockControllerContext _mockControllerContext;

        [SetUp]
        public void SetUp()
        {
            _firmwareUpgradeServiceMock = new Mock<IFirmwareUpgradeService>();
            _fwUpgradeServiceMock = new Mock<IFwUpgradeService>();
            _loggerMock = new Mock<ILogger<FirmwareUpgradeController>>();
            _requestContainerMock = new Mock<IRequestContainer>();
            // The constructor takes the two service mocks, the request container and the logger in
            // this order, so a change to its parameter list has to be mirrored here.
            _firmwareUpgradeController = new FirmwareUpgradeController(_firmwareUpgradeServiceMock.Object, _fwUpgradeServiceMock.Object, _requestContainerMock.Object, _loggerMock.Object);
            _mockControllerContext = new MockControllerContext(_firmwareUpgradeController);
        }

        [TearDown]
        public void TearDown()
        {
            _firmwareUpgradeServiceMock = null;
            _loggerMock = null;
            _firmwareUpgradeController = null;
        }

        [Test]
        public void UploadDevicePackage_OnDefault()
        {
            Stream stream = new MemoryStream();
            // The arguments are offset 0, length 100, form name "test" and file name "testFile".
            // The length is larger than the empty backing stream, which is harmless only because
            // nothing in these tests reads the file's bytes.
            var file = new FormFile(stream, 0, 100, "test", "testFile");
            var deviceIds = new[] { "device1", "device2" };
            var packageValidationResult = new PackageValidationResult()
            {
                ConflictDevices = new[] { new FirmwareUpgradeDeviceInfoWithStatus() { Description = "deviceDescription", DeviceId = "device1", FirmwareComparisonStatus = FirmwareComparisonStatus.OlderFirmware, IpAddress = "192.168.0.1", ModelName = "TaskAlfa2201", SerialNumber = "QWERTY123" } }.ToList(),
                IsPackageValid = true,
                PackageId = "packageid"
            };
            // Moq matches the array argument element by element. An array the controller builds
            // from "device1,device2" therefore hits this setup if it holds both ids in the same
            // order. Any other call gets Moq's default value, and the equality assertion below
            // then fails.
            _firmwareUpgradeServiceMock.Setup(x => x.UploadPackageForDevices(file, deviceIds)).Returns(Task.FromResult(packageValidationResult));

            // The joined id string here is "device1,device2". If the action returns something
            // other than an ObjectResult, the as-cast yields null and reading Value throws, which
            // fails the test.
            var result = _firmwareUpgradeController.UploadPackage(file, string.Join(",", deviceIds)).Result;
            // This passes when the controller hands back the mock's object itself, or one that
            // compares Equal to it.
            ClassicAssert.AreEqual(packageValidationResult, (result as ObjectResult).Value);
        }

        [Test]
        public void UploadDevicePackage_OnNullPackage()
        {
            IFormFile file = null;
            var deviceIds = new[] { "device1", "device2" };

            // No upload stub is set up, so only the controller's own handling of the null file can
            // produce the expected 400.
            var result = _firmwareUpgradeController.UploadPackage(file, string.Join(",", deviceIds)).Result;
            ClassicAssert.AreEqual(400, (result as ObjectResult).StatusCode);
        }

        [Test]
        public void UploadDevicePackage_OnEmptyDevices()
        {
            IFormFile file = new FormFile(new MemoryStream(), 0, 100, "test", "testFile");
            var deviceIds = new string[0];

            // Joining an empty array gives an empty string, so the action receives "" as its
            // device list.
            var result = _firmwareUpgradeController.UploadPackage(file, string.Join(",", deviceIds)).Result;
            ClassicAssert.AreEqual(400, (result as ObjectResult).StatusCode);
        }

        [Test]
        public void UploadViewPackage_OnDefault()
        {
            Stream stream = new MemoryStream();
            var file = new FormFile(stream, 0, 100, "test", "testFile");
            var viewId = 1;

            var packageValidationResult = new PackageValidationResult()
            {
                ConflictDevices = new[] { new FirmwareUpgradeDeviceInfoWithStatus() { Description = "deviceDescription", DeviceId = "device1", FirmwareComparisonStatus = FirmwareComparisonStatus.OlderFirmware, IpAddress = "192.168.0.1", ModelName = "TaskAlfa2201", SerialNumber = "QWERTY123" } }.ToList(),
                IsPackageValid = true,
                PackageId = "packageid"
            };
            // This setup targets the view-based upload, which takes an integer view id instead of
            // a comma-separated device string.
            _firmwareUpgradeServiceMock.Setup(x => x.UploadPackageForView(file, viewId)).Returns(Task.FromResult(packageValidationResult));

            var result = _firmwareUpgradeController.UploadPackage(file, viewId).Result;
            ClassicAssert.AreEqual(packageValidationResult, (result as ObjectResult).Value);
        }

        [Test]
        public void UploadViewPackage_OnNullPackage()
        {
            IFormFile file = null;
            var viewId = 1;

            var result = _firmwareUpgradeController.UploadPackage(file, viewId).Result;
            ClassicAssert.AreEqual(400, (result as ObjectResult).StatusCode);
        }

        [Test]
        public void UploadViewPackage_OnInvalidViewId()
        {
            IFormFile file = new FormFile(new MemoryStream(), 0, 100, "test", "testFile");
            // Id 1 is used as the valid view in the other tests, and 0 is expected to be rejected
            // with 400.
            var viewId = 0;

            var result = _firmwareUpgradeController.UploadPackage(file, viewId).Result;
            ClassicAssert.AreEqual(400, (result as ObjectResult).StatusCode);
        }

        [Test]
        public void UpdateDeviceFirmware_OnEmptyDevices()
        {
            var deviceIds = new string[0];

            // Every field except DeviceIds is filled in, so an empty device list is the only thing
            // that sets this request apart from a complete one.
            var model = new FirmwareUpgradeRequest
            {
                DeviceIds = deviceIds,
                TaskName = "Firmware Upgrade subtask",
                Schedule = TaskTrigger.Now,
                Retries = 0,
                Description = "Subtask for View Firmware Upgrade task",
                PackageId = "packageId"
            };

            var result = _firmwareUpgradeController.UpdateFirmware(model).Result;
            ClassicAssert.AreEqual(400, (result as ObjectResult).StatusCode);
        }

        [Test]
        public void UpdateDeviceFirmware_OnNullTaskModel()
        {
            FirmwareUpgradeRequest model = null;

            // A null request with no service stubs has to be answered with a 400 ObjectResult. A
            // different result type would make the cast null and fail the test with an exception.
            var result = _firmwareUpgradeController.UpdateFirmware(model).Result;
            ClassicAssert.AreEqual(400, (result as ObjectResult).StatusCode);
        }

        [Test]
        public void UpdateViewFirmware_OnInvalidViewId()
        {
            var viewId = 0;
            var deviceIds = new[] { "device1", "device2" };

            // DeviceIds is left unset because the view overload gets its target as a separate view
            // id argument.
            var model = new FirmwareUpgradeRequest
            {
                TaskName = "Firmware Upgrade subtask",
                Schedule = TaskTrigger.Now,
                Retries = 0,
                Description = "Subtask for View Firmware Upgrade task",
                PackageId = "packageId"
            };

            // The view id 0 and the boolean false are passed ahead of the request model, and only
            // the status code of the response is checked.
            var result = _firmwareUpgradeController.UpdateFirmware(viewId, false, model).Result;
            ClassicAssert.AreEqual(400, (result as ObjectResult).StatusCode);
        }

        [Test]
        public void UpdateViewFirmware_OnNullTaskModel()
        {
            var viewId = 1;
            var deviceIds = new[] { "device1", "device2" };

            FirmwareUpgradeRequest model = null;

            // With a valid view id of 1, the null request model is the only input the test varies
            // here.
            var result = _firmwareUpgradeController.UpdateFirmware(viewId, false, model).Result;
            ClassicAssert.AreEqual(400, (result as ObjectResult).StatusCode);
        }
    }
}
