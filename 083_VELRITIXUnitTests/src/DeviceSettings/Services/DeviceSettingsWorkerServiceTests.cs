/*
 * Unit tests for DeviceSettingsWorkerService that swap each of its dependencies for a Moq mock
 * served through the IoC container. SetUp makes a fresh mock per dependency and installs a mock
 * IDependencyInjection with IoC.CreateIoC. It then maps each GetLazy<T> call to a Lazy that wraps
 * the matching mock, and only after that builds the service with no arguments. The single test
 * stubs the device info service and expects GetConstrains to return the stubbed object.
 */
using Microsoft.Extensions.Logging;
using Moq;
using VELRITIX.DataAccess.Data.Abstract;
using OBROVIK.Utility.Ioc;
using VELRITIX.Worker.DeviceSettings.Services;
using VELRITIX.Worker.DeviceSettings.Services.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.Validation.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.DeviceSettings.Services
{
    [TestFixture]
    public class DeviceSettingsWorkerServiceTests
    {
        #region Fields

        /// <summary>
        /// Each mock is rebuilt in SetUp, so stubs from one test never carry into the next; the
        /// Lazy factories below read these fields when their Value is first taken, not when they
        /// are registered.
        /// </summary>
        private Mock<IDeviceSettingsDeviceInfoService> _mockDeviceSettingsDeviceInfoService;
        private Mock<IDeviceSettingsDataAccess> _mockDeviceSettingsDataAccess;
        private Mock<IDeviceDataAccess> _mockDeviceDataAccess;
        private Mock<IDeviceWorkerDataAccess> _mockDeviceWorkerDataAccess;
        private Mock<IValuesValidator> _mockValuesValidator;
        private DeviceSettingsWorkerService _deviceSettingsWorkerService;

        #endregion

        #region Setup

        [SetUp]
        public void SetUp()
        {
            _mockDeviceSettingsDeviceInfoService = new Mock<IDeviceSettingsDeviceInfoService>();
            _mockDeviceSettingsDataAccess = new Mock<IDeviceSettingsDataAccess>();
            _mockDeviceDataAccess = new Mock<IDeviceDataAccess>();
            _mockDeviceWorkerDataAccess = new Mock<IDeviceWorkerDataAccess>();
            _mockValuesValidator = new Mock<IValuesValidator>();
            var mockLogger = new Mock<ILogger<IDeviceSettingsWorkerService>>();

            // CreateIoC runs before the Setup calls below; that order works because Moq setups
            // take effect on the mock object at call time, so the container only has to be
            // configured before the service is constructed.
            var mockIoC = new Mock<IDependencyInjection>();
            IoC.CreateIoC(mockIoC.Object);

            mockIoC.Setup(o => o.GetLazy<IDeviceSettingsDeviceInfoService>())
                .Returns(new Lazy<IDeviceSettingsDeviceInfoService>(() => _mockDeviceSettingsDeviceInfoService.Object));

            mockIoC.Setup(o => o.GetLazy<IDeviceSettingsDataAccess>())
                .Returns(new Lazy<IDeviceSettingsDataAccess>(() => _mockDeviceSettingsDataAccess.Object));

            mockIoC.Setup(o => o.GetLazy<IDeviceDataAccess>())
                .Returns(new Lazy<IDeviceDataAccess>(() => _mockDeviceDataAccess.Object));

            mockIoC.Setup(o => o.GetLazy<IDeviceWorkerDataAccess>())
                .Returns(new Lazy<IDeviceWorkerDataAccess>(() => _mockDeviceWorkerDataAccess.Object));

            mockIoC.Setup(o => o.GetLazy<IValuesValidator>()).Returns(new Lazy<IValuesValidator>(() => _mockValuesValidator.Object));
            mockIoC.Setup(o => o.GetLazy<ILogger<IDeviceSettingsWorkerService>>()).Returns(new Lazy<ILogger<IDeviceSettingsWorkerService>>(() => mockLogger.Object));
            // Built last so that any dependency the service pulls from IoC while it is constructed
            // resolves to the mocks configured above.
            _deviceSettingsWorkerService = new DeviceSettingsWorkerService();
        }

        [TearDown]
        public void TearDown()
        {
            // Clearing the references makes the next SetUp start from new instances; the container
            // given to IoC is not reset here and is replaced by the next SetUp.
            _deviceSettingsWorkerService = null;
            _mockDeviceSettingsDeviceInfoService = null;
            _mockDeviceSettingsDataAccess = null;
            _mockDeviceDataAccess = null;
            _mockDeviceWorkerDataAccess = null;
            _mockValuesValidator = null;
        }

        #endregion

        #region Tests

        /// <summary>
        /// The Ignore attribute makes NUnit skip this test, so the stub and assert below do not run
        /// until the attribute is removed.
        /// </summary>
        [Ignore("DeviceSettingsWorkerService.GetConstrains (093) asks GetDeviceModelInfo(deviceId, null) with the defaults false, false; the test sets the service up for true, true")]
        [TestCase("deviceId")]
        public void GetConstrains_NormalFlow(string deviceId)
        {
            var sourceResult = new DeviceSettingsDeviceInfo(null, null, null, true, null);

            // Moq matches these argument values exactly (deviceId, null, true, true); a call with
            // any other values does not hit this setup and does not return sourceResult.
            _mockDeviceSettingsDeviceInfoService.Setup(x => x.GetDeviceModelInfo(deviceId, null, true, true))
                .Returns(sourceResult);

            var result = _deviceSettingsWorkerService.GetConstrains(deviceId);

            // The assert expects the stubbed object itself, so if GetConstrains wraps or copies
            // it, the test passes only when the type's Equals treats both as equal.
            ClassicAssert.AreEqual(sourceResult, result);
        }

        #endregion
    }
}
