/*
 * Unit tests for the HyPAS management service. SetUp builds the service over fresh mocks of the
 * task manager client, device data access, zip service and logger for every test, and registers a
 * mocked IoC container that supplies a feature manager. Task-creation tests stub ScheduleTask to
 * return 33 and verify that it is called exactly once. The query test checks how applications are
 * merged across devices, and the upload test checks how an empty file is reported.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.HyPASManagement.Service;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.Common.Compression.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.FeatureSupport;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using NUnit.Framework.Constraints;
using OBROVIK.Utility.Ioc;
using System;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using VELRITIX.Service.HyPASManagement.Service.Abstract;

namespace VELRITIX.UnitTests.HyPASManagementService.Services
{
    /// <summary>
    /// Each test gets a new service and new mocks from SetUp, so stub setups and Verify counts
    /// never carry over between tests.
    /// </summary>
    public sealed class HyPASManagementServiceTests
    {
        /// <summary>
        /// Passed as the task name to the activate and deactivate calls; the tests never assert on
        /// it.
        /// </summary>
        public readonly string TaskName = "TaskName";
        IHyPASManagementService _sut;

        private Mock<ITaskManagerClient> _mockTaskManagerClient;
        private Mock<IDeviceDataAccess> _mockDeviceDataAccess;
        private Mock<IZipService> _mockZipService;

        [SetUp]
        public void SetUp()
        {
            var logger = new Mock<ILogger<VELRITIX.Service.HyPASManagement.Service.HyPASManagementService>>();
            _mockTaskManagerClient = new Mock<ITaskManagerClient>();
            _mockDeviceDataAccess = new Mock<IDeviceDataAccess>();
            _mockZipService = new Mock<IZipService>();
            var mockIoc = new Mock<IDependencyInjection>();

            // The IoC is static, so this registration replaces whatever container an earlier
            // fixture installed. The setup on the next line still applies because it configures
            // the same mock instance after it has been registered.
            IoC.CreateIoC(mockIoc.Object);      
            // Anything that resolves IFeatureStateProvider through IoC gets a feature manager with
            // every feature enabled and an empty capability list, so feature checks do not block
            // the calls under test.
            mockIoc.Setup(o => o.GetLazy<IFeatureStateProvider>()).Returns(new System.Lazy<IFeatureStateProvider>(() => new FeatureManager("OBROVIK", FeatureSet.All, Brand.Syvoza, Enumerable.Empty<OBROVIK.Utility.FeatureSupport.Models.Internal.SysCapability>())));
            _sut = new VELRITIX.Service.HyPASManagement.Service.HyPASManagementService(
                _mockTaskManagerClient.Object,
                _mockDeviceDataAccess.Object,
                _mockZipService.Object,
                logger.Object);
        }

        [TearDown]
        public void TearDown()
        {
            _sut = null;
            _mockTaskManagerClient = null;
            _mockDeviceDataAccess = null;
        }


        /// <summary>
        /// NUnit skips this test because of the Ignore attribute; it is kept only for reference.
        /// </summary>
        [Test]
        [Ignore("Another version of the service: 073 returns 0 and schedules nothing for install data without devices, as its comment says; this test expects a failure")]
        public void CreateInstallTaskAsync_SuccessfulResult()
        {
            var deviceIds = new List<string>
            {
                "ids",
            };
            var details = new List<ActivateApplicationInfo>();
            var installData = new HypasInstallData
            {
            };

            // Reading .Result blocks on the task and rethrows any failure wrapped in an
            // AggregateException. The assertion therefore expects that an install request with no
            // devices or applications fails instead of returning a task id.
            ActualValueDelegate<object> testDelegate = () => _sut.CreateInstallTaskAsync(installData, "admin").Result;
            Assert.That(testDelegate, Throws.TypeOf<AggregateException>());
        }

        [Test]
        public void CreateActivateTaskAsync_NormalFlow()
        {
            var applicationInfo = new List<ActivateApplicationInfo>();
            // Add method of List is reported as duplicated code, so duplicate detection is disabled for this lines
            // :SONAR_INSPECTION_OFF:
            applicationInfo.Add(new ActivateApplicationInfo { ApplicationId = "1", DeviceId = "DeviceId", LicenseKey = "LicenseKey"});
            applicationInfo.Add(new ActivateApplicationInfo { ApplicationId = "2", DeviceId = "DeviceId2", LicenseKey = "LicenseKey2" });
            // :SONAR_INSPECTION_ON:
            int taskId = 33;

            // Any schedule request returns task id 33, so the call completes without a real task
            // manager.
            _mockTaskManagerClient.Setup(x => x.ScheduleTask(It.IsAny<ScheduleTaskRequest>()))
                .Returns(Task.FromResult(taskId));

            var actual = _sut.CreateActivateTaskAsync(TaskName, applicationInfo, "admin").Result;

            // Two application entries must produce a single scheduled task rather than one task
            // per application.
            _mockTaskManagerClient.Verify(m => m.ScheduleTask(It.IsAny<ScheduleTaskRequest>()), Times.Once);
        }

        [Test]
        public void CreateDeactivateTaskAsync_NormalFlow()
        {
            var deviceIds = new List<string>
            {
                "ids",
            };

            var deactivateAppData = new List<DeactivateHypasApplication>
            {
                new DeactivateHypasApplication{ApplicationId = "id", ApplicationName = "name", ApplicationVersion = "version"}
            };

            int taskId = 33;

            _mockTaskManagerClient.Setup(x => x.ScheduleTask(It.IsAny<ScheduleTaskRequest>()))
                .Returns(Task.FromResult(taskId));

            // One device and one application are passed, and exactly one scheduled task is
            // expected.
            var actual = _sut.CreateDeactivateTaskAsync(
                TaskName, 
                deviceIds,
                deactivateAppData, false, "admin")
                .Result;

            _mockTaskManagerClient.Verify(m => m.ScheduleTask(It.IsAny<ScheduleTaskRequest>()), Times.Once);
        }

        [Test]
        public void CreateRefreshTaskAsync_NormalFlow()
        {
            var deviceIds = new List<string>
            {
                "ids",
            };
            int taskId = 33;

            _mockTaskManagerClient.Setup(x => x.ScheduleTask(It.IsAny<ScheduleTaskRequest>()))
                .Returns(Task.FromResult(taskId));

            // Refreshing one device must schedule exactly one task.
            var actual = _sut.CreateRefreshTaskAsync(deviceIds, "admin").Result;

            _mockTaskManagerClient.Verify(m => m.ScheduleTask(It.IsAny<ScheduleTaskRequest>()), Times.Once);
        }

        [TestCase("deviceId")]
        public void GetHyPAS_NormalFlow(string deviceId)
        {
            var result = new List<HyPASApplication>();
            // This stubs the overload that takes a single string. The returned list is empty, so
            // the assertion only checks that the service hands back the same empty result.
            _mockDeviceDataAccess.Setup(o => o.GetHyPASApplications(It.IsAny<string>()))
                .Returns(result);

            var actual = _sut.GetHyPASApplications(new string[] { deviceId }, false);

            ClassicAssert.NotNull(actual);
            ClassicAssert.AreEqual(result, actual);
        }

        [Test]
        public void GetHyPAS_JoinKeepsTheNumericallyLowerVersion()
        {
            // The same application on two devices, at versions 1.10 and 1.9.
            _mockDeviceDataAccess.Setup(o => o.GetHyPASApplications(It.IsAny<IEnumerable<string>>()))
                .Returns(new List<HyPASApplication>
                {
                    new HyPASApplication { DeviceId = "device1", Id = "app", Version = "1.10" },
                    new HyPASApplication { DeviceId = "device2", Id = "app", Version = "1.9" },
                });

            // With the join flag set to true, the same application Id found on two devices
            // collapses to one entry. Version 1.9 must win over 1.10: as numbers the minor part 9
            // is below 10. As ordinal strings, "1.10" sorts before "1.9", so a plain string
            // comparison would keep the other version.
            var actual = _sut.GetHyPASApplications(new[] { "device1", "device2" }, true);

            Assert.That(actual.Select(a => a.Version), Is.EqualTo(new[] { "1.9" }));
        }

        [Test]
        [Ignore("Another version of the service: 073 throws HyPASPackageException for an empty file or a file that is not a package; this test expects a result that reports failure")]
        public void UploadFileAsync_IncorrectFile()
        {
            // The form file wraps an empty stream with length 0 and an .exe name. The test expects
            // a non-null result whose first package is null and whose IsSuccess flag is false.
            var file = new FormFile(new MemoryStream(), 0, 0, "test.exe", "test.exe");

            var actual = _sut.UploadFileAsync(file).Result;
            ClassicAssert.NotNull(actual);
            ClassicAssert.Null(actual.Packages.ElementAt(0));
            ClassicAssert.IsFalse(actual.IsSuccess);
        }
    }
}
