/*
 * Exercises the device controller with Moq device and worker services. The controller endpoints
 * must schedule the expected operation types and return the task id, the activator's first
 * registered service must list those operations, and the non-public operation runner must pass a
 * deserialized SetDevicePropertiesRequest to the worker. Other tests feed a CSV through the
 * communication passwords importer's preview, and read and write authentication settings over SNMP
 * against a local printer that DeviceControllerTest starts, inside the launcher folder that
 * DeviceUsersTest provides.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using Newtonsoft.Json;
using NUnit.Framework;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.NetworkGroupsController;
using VELRITIX.AccessDevice.NetworkGroupsController.Abstract;
using VELRITIX.AccessDevice.NetworkGroupsController.Models;
using VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums;
using VELRITIX.Service.Device.Activation;
using VELRITIX.Service.Device.Controllers;
using VELRITIX.Service.Device.Services.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Worker.Device.Services;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The device jobs of 064's device controller as its activator registers them and its worker
    /// (091) runs them: the asset number, the location and the connection settings (set, and read
    /// with the device's authentication mode), and the authentication settings 044 reads and writes.
    /// </summary>
    [TestFixture]
    public class DeviceServiceJobsTest
    {
        /// <summary>
        /// Operation types in the order the controller scheduled them. The list is created once per
        /// fixture instance and never cleared in SetUp, so it also holds anything scheduled by
        /// tests that ran earlier in the same fixture.
        /// </summary>
        private readonly List<OperationType> _scheduled = new List<OperationType>();
        private Mock<IDeviceWorkerService> _worker;
        private DeviceController _controller;

        [SetUp]
        public void SetUp()
        {
            var featureState = new Mock<IFeatureStateProvider>();
            featureState.Setup(provider => provider.GetFeatureState()).Returns(new FeatureState());
            var services = new ServiceCollection();
            services.AddSingleton(featureState.Object);
            services.AddLogging();
            // Installs a container with a default feature state and logging as the global IoC
            // before the controller is built, for code that resolves services from it instead of
            // taking them as constructor arguments.
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));

            var deviceService = new Mock<IDeviceService>();
            // Every task creation is recorded and answers with task id 3, whatever device, user,
            // operation or parameters it is given.
            deviceService.Setup(service => service.CreateDevicePropertiesTask(It.IsAny<string>(), It.IsAny<string>(), It.IsAny<OperationType>(), It.IsAny<string>()))
                .Callback<string, string, OperationType, string>((device, user, operation, parameters) => _scheduled.Add(operation))
                .Returns(Task.FromResult<int?>(3));
            _worker = new Mock<IDeviceWorkerService>();
            // The worker only answers for dev-1; calls for other ids, or UpdateDeviceProperties
            // with true as its third argument, get Moq's default return values.
            _worker.Setup(worker => worker.GetAddaptorsParams("dev-1")).Returns(new DeviceAdaptorParams { IpAddress = "127.0.0.1" });
            _worker.Setup(worker => worker.UpdateDeviceProperties("dev-1", It.IsAny<SetDevicePropertiesRequest>(), false))
                .Returns(new OperationExecutionResult { Status = OperationExecutionStatus.Success });
            // The request carries an authenticated identity whose name claim is admin.
            _controller = new DeviceController(deviceService.Object, _worker.Object, Mock.Of<IRequestContainer>(), NullLogger<DeviceController>.Instance,
                Mock.Of<IAuditLogManager>(), null)
            {
                ControllerContext = new ControllerContext
                {
                    HttpContext = new DefaultHttpContext { User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, "admin") }, "test")) }
                }
            };
        }

        [Test]
        public void TheAssetNumberAndLocationTasksAreOnesTheDeviceServiceRuns()
        {
            // Both endpoints are expected to return the id the device service gave for the task,
            // which is 3 here.
            Assert.That(((ObjectResult)_controller.UpdateAssetNumber("dev-1", "A-1001").Result).Value, Is.EqualTo(3));
            Assert.That(((ObjectResult)_controller.UpdateLocation("dev-1", "Room 42").Result).Value, Is.EqualTo(3));

            var activator = new DeviceServiceActivator();
            // Activated over an empty provider only to fill RegisteredServices.
            activator.Activate(InversionOfControl.Instance(new ServiceCollection().BuildServiceProvider()));
            Assert.That(_scheduled, Is.EqualTo(new[] { OperationType.SetDeviceAssetNumber, OperationType.SetDeviceLocation }));
            // The first registered service must cover both scheduled operations and also
            // SetDeviceProperties, which the next test runs through the worker.
            Assert.That(activator.RegisteredServices[0].Operations, Is.SupersetOf(_scheduled).And.Contain(OperationType.SetDeviceProperties));
        }

        [Test]
        public void TheWorkerStoresTheConnectionSettingsOfASetDevicePropertiesTask()
        {
            // Only SnmpRetries is set, so the verify below shows whether the connection settings
            // survived the JSON round trip.
            var request = new SetDevicePropertiesRequest { DeviceIds = new[] { "dev-1" }, ConnectionParams = new UpdateDeviceConnectionParams { SnmpRetries = 2 } };
            // The request reaches the runner only as JSON text in Parameters.
            var operation = new OperationDetails { OperationType = OperationType.SetDeviceProperties, Target = "dev-1", Parameters = JsonConvert.SerializeObject(request) };

            // ExecuteRequestedOperation is non-public, so it is called by reflection with a
            // progress callback that ignores updates; GetMethod returns null if the method is
            // renamed.
            var result = (OperationExecutionResult)typeof(DeviceController).GetMethod("ExecuteRequestedOperation", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(_controller, new object[] { operation, new OperationProgressUpdateCallback(progress => { }) });

            Assert.That(result.Status, Is.EqualTo(OperationExecutionStatus.Success));
            // Requires the worker to receive dev-1, the deserialized retries value of 2, and false
            // as its third argument.
            _worker.Verify(worker => worker.UpdateDeviceProperties("dev-1", It.Is<SetDevicePropertiesRequest>(set => set.ConnectionParams.SnmpRetries == 2), false));
        }

        [Test]
        public void APasswordsFilesPreviewGivesAnEmptyValueForAFieldMissingFromARow()
        {
            // 091's importer, as 064's device service previews an uploaded passwords file.
            var csv = System.Text.Encoding.UTF8.GetBytes("Serial,Password\nSN1\nSN2,secret\n");

            // The bytes are wrapped in a FormFile over a MemoryStream, so the importer reads them
            // as an uploaded file named passwords.csv.
            var preview = new VELRITIX.Worker.Device.Importer.CommunicationPasswordsImporter().GetMapExample(new FormFile(new MemoryStream(csv), 0, csv.Length, "file", "passwords.csv"));

            // The preview holds one list per column, header first and then each row's value. SN1
            // has no second field, so the Password column reads Password, empty, secret, and the
            // trailing newline adds no row.
            Assert.That(preview.Examples, Is.EqualTo(new[] { new List<string> { "Serial", "SN1", "SN2" }, new List<string> { "Password", "", "secret" } }));
        }

        [Test]
        public void TheConnectionSettingsReadFindsTheStandInsLocalAuthentication()
        {
            // GET connection-settings runs LoginControllerDeviceInfoPolling, which reads the
            // authentication mode through 044's settings controller (no operator serves 32000).
            WithTheStandInsAuthenticationSettings(controller =>
                Assert.That(controller.GetSettingsValue().AuthenticationType, Is.EqualTo(AuthenticationType.Local)));
        }

        [Test]
        public void ThePasswordLoginSettingReadFromTheStandInIsWrittenBackUnchanged()
        {
            // 094 reads the authentication settings and submits them back through the same
            // controller; the stand-in's password login setting is 1 (use password).
            WithTheStandInsAuthenticationSettings(controller =>
            {
                // Reads the current value, writes it back on its own, then reads again; the
                // setting must be unchanged and must equal USE_PASSWORD.
                var read = controller.GetSettingsValue().PasswordLogin;
                controller.SetSettingsValue(new SecurityValue { PasswordLogin = read });

                Assert.That(controller.GetSettingsValue().PasswordLogin, Is.EqualTo(read));
                Assert.That(read, Is.EqualTo(ICcardLoginTypes.USE_PASSWORD));
            });
        }

        /// <summary>
        /// The controller reads its model table from conf/ of the folder the program runs in.
        /// </summary>
        private static void WithTheStandInsAuthenticationSettings(System.Action<IAuthenticationSettingsController> test)
        {
            // Picks a free UDP port for the printer that DeviceControllerTest starts, so the SNMP
            // requests do not go to the standard port.
            int port = DeviceControllerTest.FreeUdpPort();
            var printer = DeviceControllerTest.StartStandInPrinter($"{port}");
            // The printer is stopped in finally, so a failed assertion does not leave it holding
            // the port.
            try
            {
                // Runs inside the launcher folder so the controller finds the conf/ model table
                // there.
                DeviceUsersTest.InLauncherFolder(() =>
                {
                    // Uses SNMP v1/v2 with the public community for both reading and writing, a
                    // timeout of 2 and one retry.
                    var device = new DeviceAdaptorParams { IpAddress = "127.0.0.1", ModelName = "Stand-in Printer 4000", IsUseSnmpv1v2 = true, ReadCommunity = "public", WriteCommunity = "public", SnmpTimeout = 2, SnmpRetries = 1, LoginUserName = "Admin" };
                    var adaptorParams = new AdaptorParams(device);
                    // The port is set after AdaptorParams is built, replacing whatever port it
                    // chose, so the requests reach the local printer.
                    adaptorParams.AdaptorSnmpParams.Port = port;
                    // The model name is passed for both name arguments, and the login user and
                    // password come from the adaptor's login parameters, which were built from the
                    // device above.
                    test(SnmpAuthenticationSettingsController.GetController(adaptorParams.AdaptorSnmpParams, device.ModelName, device.ModelName,
                        new[] { adaptorParams.AdaptorLoginParams.UserAccessLogin, adaptorParams.AdaptorLoginParams.UserAccessPassword }, false, adaptorParams));
                });
            }
            finally
            {
                DeviceControllerTest.StopStandInPrinter(printer);
            }
        }
    }
}
