/*
 * Sets up tests for DeviceRegistrationWorkerService. SetUp builds the service from a mocked device
 * data access, a mocked registration service and a mocked logger, and it also installs a container
 * that returns the same data access mock. Each test gets new mocks and a new service.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Worker.DeviceRegistration.Services;
using VELRITIX.Worker.DeviceRegistration.Services.Abstract;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;

namespace VELRITIX.UnitTests.DeviceRegistration.Service
{
    [NUnit.Framework.TestFixture]
    public class DeviceRegistrationWorkerServiceTest
    {
        private const string FakeDeviceId = "PD_KYFAKEDEVICE";

        /// <summary>
        /// Sample adaptor values for tests that need a device to register.
        /// </summary>
        private static readonly DeviceAdaptorParams DddParams = new()
            { IpAddress = "203.0.113.77", SerialNumber = "FAKEDEVICE", ModelName = "SuperSecretModel", BaseModelName = "SuperSecretModel", BrandName = "JALROVIK"};

        private Mock<IDeviceDataAccess> _deviceDataAccessMock;
        private Mock<IRegistrationService> _registrationServiceMock;
        private Mock<ILogger<DeviceRegistrationWorkerService>> _loggerWorkerServiceMock;
        private IDeviceRegistrationWorkerService _deviceRegistrationWorkerService;


        private const string DeviceRegistrationSettingsJson = "{\"serverUrl\": \"https:\\/\\/registration.example\", \"accessCode\": \"01234567\", \"proxyType\": 0}";

        [SetUp]
        public void SetUp()
        {
            _deviceDataAccessMock = new Mock<IDeviceDataAccess>();
            _registrationServiceMock = new Mock<IRegistrationService>();
            _loggerWorkerServiceMock = new Mock<ILogger<DeviceRegistrationWorkerService>>();
            var iocStd = new Mock<IDependencyInjection>();

            IoC.CreateIoC(iocStd.Object);
            // This setup comes after CreateIoC. Moq applies setups to later calls on the same mock
            // object, so lookups made after this line still get the data access mock.
            iocStd.Setup(o => o.Get<IDeviceDataAccess>()).Returns(_deviceDataAccessMock.Object);

            _deviceRegistrationWorkerService = new DeviceRegistrationWorkerService(
                _deviceDataAccessMock.Object,
                _registrationServiceMock.Object,
                _loggerWorkerServiceMock.Object
            );
        }
    }
}
