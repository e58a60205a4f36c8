/*
 * NUnit tests for DeviceRegistrationController that check the bad-request reply for null device
 * ids and how the controller converts registration settings to and from a task's operation list.
 * GetOperations turns a DirectRegistrationConfiguration into one Operation whose type follows
 * IsRegistration and whose Parameters hold the settings as JSON. GetModel reads such an operation
 * back into a configuration. SetUp builds fresh mocks and a new controller before each test. The
 * view service mock is not passed to the constructor; it is reachable only through the container
 * installed with IoC.CreateIoC.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using Newtonsoft.Json;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Service.DeviceRegistration.Controllers;
using VELRITIX.Service.DeviceRegistration.Services.Abstract;
using VELRITIX.Service.View.Services;
using VELRITIX.Worker.DeviceRegistration.Services.Abstract;
using VELRITIX.Utility.DomainModel.RegisterDevice;
using VELRITIX.Utility.DomainModel.RegisterDevice.Enum;
using OBROVIK.Utility.DomainModel.Service;

namespace VELRITIX.UnitTests.DeviceRegistration.Controllers
{
    [NUnit.Framework.TestFixture]
    public class DeviceRegistrationControllerTest
    {
        private const string FakeDeviceId = "PD_KYFAKEDEVICE";
        private const string SettingsServerUrl = "https://registration.example";
        private const string SettingsAccessCode = "01234567";
        private const ProxyType SettingsProxyType = ProxyType.AutoDetect;

        private Mock<IRequestContainer> _requestContainerMock;
        private Mock<ILogger<DeviceRegistrationController>> _loggerMock;
        private Mock<IDeviceRegistrationService> _deviceRegistrationServiceMock;
        private Mock<IDeviceRegistrationWorkerService> _deviceRegistrationWorkerServiceMock;
        private Mock<IViewService> _viewServiceMock;
        private Mock<IAuditLogManager> _auditLogManagerMock;
        private DeviceRegistrationController _deviceRegistrationController;
        private MockControllerContext _controllerContext;


        /// <summary>
        /// Built from the constants so that tests can compare parsed values against them; the
        /// doubled braces are literal braces in the interpolated string, and proxyType is written
        /// as the enum's integer, so the JSON reads {"serverUrl": "...", "accessCode": "...",
        /// "proxyType": n}.
        /// </summary>
        private static readonly string DeviceRegistrationSettingsJson =
            $"{{\"serverUrl\": \"{SettingsServerUrl}\", \"accessCode\": \"{SettingsAccessCode}\", \"proxyType\": {(int)SettingsProxyType}}}";

        [SetUp]
        public void SetUp()
        {
            _requestContainerMock = new Mock<IRequestContainer>();
            _loggerMock = new Mock<ILogger<DeviceRegistrationController>>();
            _deviceRegistrationServiceMock = new Mock<IDeviceRegistrationService>();
            _deviceRegistrationWorkerServiceMock = new Mock<IDeviceRegistrationWorkerService>();
            _viewServiceMock = new Mock<IViewService>();
            _auditLogManagerMock = new Mock<IAuditLogManager>();

            var iocStd = new Mock<IDependencyInjection>();
            // Only Get<IViewService> is set up; any other lookup on this loose mock returns the
            // mock's default.
            iocStd.Setup(x => x.Get<IViewService>()).Returns(_viewServiceMock.Object);
            IoC.CreateIoC(iocStd.Object);

            _deviceRegistrationController = new DeviceRegistrationController(_requestContainerMock.Object, _loggerMock.Object,
                    _deviceRegistrationServiceMock.Object, _deviceRegistrationWorkerServiceMock.Object, _auditLogManagerMock.Object);

            _controllerContext = new MockControllerContext(_deviceRegistrationController);
        }

        [TearDown]
        public void TearDown()
        {
            _requestContainerMock = null;
            _loggerMock = null;
            _deviceRegistrationServiceMock = null;
            _deviceRegistrationWorkerServiceMock = null;
            _viewServiceMock = null;
            _deviceRegistrationController = null;
        }

        [Test]
        public void RegisterDevice_OnBadRequest()
        {
            // Result blocks on the action's task, and the direct cast makes the test throw if the
            // controller returns anything other than a BadRequestObjectResult.
            ClassicAssert.AreEqual((string)((BadRequestObjectResult)_deviceRegistrationController.RegisterDevice(null, null).Result).Value,"deviceIds is null");
        }

        [Test]
        public void UnregisterDevice_OnBadRequest()
        {
            ClassicAssert.AreEqual((string)((BadRequestObjectResult)_deviceRegistrationController.UnregisterDevice(null, null).Result).Value, "deviceIds is null");
        }

        [Test]
        [TestCase(true)]
        [TestCase(false)]
        public void GetOperations_OnDefault(bool isRegistration)
        {
            // Each test case fills the same settings and only flips IsRegistration, so any
            // difference in the result comes from the direction alone.
            var testConfiguration = new DirectRegistrationConfiguration()
            {
                IsRegistration = isRegistration,
                RegistrationSettings = GetTestRegistrationProperties()
            };

            // default for int is 0, so the operations are requested for id 0.
            const int id = default;

            var actionResult = _deviceRegistrationController.GetOperations(id, testConfiguration).Result;

            ClassicAssert.IsTrue(actionResult is OkObjectResult);
            // The Ok payload must be a List<Operation>; another collection type would fail this
            // cast.
            var operations = (List<Operation>)((OkObjectResult)actionResult).Value;
            ClassicAssert.IsNotNull(operations);
            // One configuration yields exactly one operation in both directions.
            ClassicAssert.AreEqual(operations.Count, 1);
            var operation = operations.First();
            ClassicAssert.AreEqual(operation.Type, isRegistration ? OperationType.registerDevice : OperationType.unregisterDevice);
            ClassicAssert.IsNotNull(operation.Parameters);
            // Parameters must be JSON that Newtonsoft can read back into RegisterDevicesInfo with
            // the same server, access code and proxy type.
            var operationModel = JsonConvert.DeserializeObject<RegisterDevicesInfo>(operation.Parameters);
            ClassicAssert.IsNotNull(operationModel);
            ClassicAssert.AreEqual(operationModel.ServerUrl, testConfiguration.RegistrationSettings.ServerUrl);
            ClassicAssert.AreEqual(operationModel.AccessCode, testConfiguration.RegistrationSettings.AccessCode);
            ClassicAssert.AreEqual(operationModel.ProxyType, testConfiguration.RegistrationSettings.ProxyType);
        }

        [Test]
        [TestCase(OperationType.registerDevice)]
        [TestCase(OperationType.unregisterDevice)]
        public void GetModel_OnDefault(OperationType type)
        {
            var operation = new Operation
            {
                Type = type,
                Parameters = DeviceRegistrationSettingsJson
            };

            var operations = new List<Operation>
            {
                operation
            };

            // The inverse of GetOperations: a single operation list is read back into a
            // configuration.
            var actionResult = _deviceRegistrationController.GetModel(operations).Result;

            var model = (DirectRegistrationConfiguration)((OkObjectResult)actionResult).Value;

            ClassicAssert.IsNotNull(model);
            // registerDevice must map to IsRegistration true, and unregisterDevice to false.
            ClassicAssert.AreEqual(model.IsRegistration, type == OperationType.registerDevice);
            ClassicAssert.IsNotNull(model.RegistrationSettings);
            ClassicAssert.AreEqual(model.RegistrationSettings.ServerUrl, SettingsServerUrl);
            ClassicAssert.AreEqual(model.RegistrationSettings.AccessCode, SettingsAccessCode);
            // ProxyType arrives as a number in the JSON and must still match the enum constant.
            ClassicAssert.AreEqual(model.RegistrationSettings.ProxyType, SettingsProxyType);
        }
        
        /// <summary>
        /// Wraps the shared test settings in a scheduled registration request.
        /// </summary>
        private static ScheduleTaskDeviceRegistrationRequest GetRegisterRequest()
        {
            var registerRequest = new ScheduleTaskDeviceRegistrationRequest();
            var testRegistrationProperties = GetTestRegistrationProperties();
            registerRequest.RegistrationSettings = testRegistrationProperties;

            return registerRequest;
        }

        /// <summary>
        /// Returns a new instance on each call, so a test can set passwords or a proxy on it
        /// without affecting other tests.
        /// </summary>
        private static RegisterDevicesInfo GetTestRegistrationProperties()
        {
            return new RegisterDevicesInfo()
            {
                ServerUrl = SettingsServerUrl,
                AccessCode = SettingsAccessCode,
                ProxyType = SettingsProxyType,
            };
        }

        [Test]
        public void GetOperations_EncryptsPasswords()
        {
            // The operations become a task that the registration worker runs, and it decrypts the
            // passwords, so they leave encrypted, as a scheduled registration stores them.
            var settings = GetTestRegistrationProperties();
            settings.Password = "device-password";
            // The device password and the proxy password are both marked as changed in the input.
            settings.IsUserPasswordChanged = true;
            settings.Proxy = new Proxy { Password = "proxy-password", PasswordChanged = true };
            var configuration = new DirectRegistrationConfiguration { IsRegistration = true, RegistrationSettings = settings };

            // Single() below also asserts that exactly one operation came back.
            var operations = (List<Operation>)((OkObjectResult)_deviceRegistrationController.GetOperations(0, configuration).Result).Value;

            var parameters = JsonConvert.DeserializeObject<RegisterDevicesInfo>(operations.Single().Parameters);
            // Decrypting with the shared Rijndael helper must give back the plain text, so the
            // parameters hold a cipher text that this helper can read rather than the password
            // itself.
            ClassicAssert.AreEqual("device-password", EncryptWithRijndaelAlgorithm.Instance.Decrypt(parameters.Password));
            ClassicAssert.AreEqual("proxy-password", EncryptWithRijndaelAlgorithm.Instance.Decrypt(parameters.Proxy.Password));
        }
    }
}
