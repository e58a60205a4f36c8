/*
 * Unit tests for FirmwareUpgradeService that check argument validation, view lookup failures, and
 * the release type and device comparison status reported for uploaded firmware packages. SetUp
 * rebuilds every dependency as a fresh Moq mock before each test. It also installs a mocked
 * dependency-injection container into the static IoC locator, so the feature-state provider and a
 * firmware logger can be resolved without a real container. The version-driven cases pass a system
 * and an engine version string plus an assertion callback to a shared build-and-upload helper of
 * this partial class.
 */
using OBROVIK.Utility.FileStorage;
using VELRITIX.Service.FirmwareUpgrade.Services;
using VELRITIX.Utility.DomainModel.DeviceList.Exceptions;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using Microsoft.Extensions.Logging;
using Moq;
using VELRITIX.DataAccess.Data.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using VELRITIX.Worker.FirmwareUpgrade.Services.Abstract;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using OBROVIK.Utility.FeatureSupport;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade;
using System;
using System.Threading.Tasks;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;
using System.IO.Compression;
using OBROVIK.Utility.FeatureSupport.Models;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Common;
using VELRITIX.DataAccess.Data;
using VELRITIX.AccessDevice.FirmwareUpgradeController;
using OBROVIK.DataAccess.Data;
using Microsoft.AspNetCore.Http;

namespace VELRITIX.UnitTests.DeviceFirmwareUpgradeService.Services
{
    [TestFixture]
    public partial class FirmwareUpgradeServiceTests
    {
        /// <summary>
        /// Device id passed as the only element of the device array in the null-package upload
        /// test.
        /// </summary>
        private const string DefaultDeviceId = "PD_KY82903802";

        private Mock<IFirmwareUpgradeDataAccess> _firmwareUpgradeDataAccessMock;

        private Mock<IDeviceDataAccess> _deviceDataAccessMock;

        private Mock<IRegistryClient> _registryClientMock;

        private Mock<ITaskManagerClient> _taskManagerClientMock;

        private Mock<IViewDataAccess> _viewDataAccessMock;

        private Mock<IFileStorage> _fileStorageMock;

        private Mock<ILocalFirmwareExtractor> _localFirmwareExtractorMock;

        private Mock<IFirmwareController> _firmwareControllerMock;

        private Mock<ILogger<Firmware>> _firmwareControllerLoggerMock;

        /// <summary>
        /// Passed as the last constructor argument, so the service under test receives its own
        /// interface as a mocked collaborator.
        /// </summary>
        private Mock<IFirmwareUpgradeService> _firmwarUpgradeServiceMock;

        private Mock<IFeatureStateProvider> _featureStateProviderMock;

        /// <summary>
        /// Recreated in SetUp, so no mock setups or recorded calls carry over from one test to the
        /// next.
        /// </summary>
        private FirmwareUpgradeService _sut;

        [SetUp]
        public void SetUp()
        {
            // create mocks for dependencies
            _firmwareUpgradeDataAccessMock = new Mock<IFirmwareUpgradeDataAccess>();
            _deviceDataAccessMock = new Mock<IDeviceDataAccess>();
            _registryClientMock = new Mock<IRegistryClient>();
            _taskManagerClientMock = new Mock<ITaskManagerClient>();
            _viewDataAccessMock = new Mock<IViewDataAccess>();
            _localFirmwareExtractorMock = new Mock<ILocalFirmwareExtractor>();
            _fileStorageMock = new Mock<IFileStorage>();
            _firmwareControllerMock = new Mock<IFirmwareController>();
            _firmwarUpgradeServiceMock = new Mock<IFirmwareUpgradeService>();
            _firmwareControllerLoggerMock = new Mock<ILogger<Firmware>>();
            _featureStateProviderMock = new Mock<IFeatureStateProvider>();


            // create mock that returns service definition
            _registryClientMock.Setup(x => x.GetService(It.IsAny<ServiceName>()))
                  .Returns(Task.FromResult(
                      new ServiceDefinition { UriName = "a", ServiceEndpoint = new Uri("http://x") }));


            // Create and register Locator
            var mock = new Mock<IDependencyInjection>();
            // Installs the container mock in the static IoC locator, which is state shared by
            // every test in the process; the Get and GetLazy setups that follow add to this same
            // instance.
            IoC.CreateIoC(mock.Object);
            // FeatureSet.All is the same set the empty-view test passes to its GetView setup, so
            // that setup matches only if the service queries views with the feature set this
            // provider reports.
            _featureStateProviderMock.Setup(da => da.GetFeatureState()).Returns(new FeatureState { FeatureSet = FeatureSet.All });
            mock.Setup(da => da.Get<IFeatureStateProvider>()).Returns(_featureStateProviderMock.Object);
            // The Lazy defers creating the logger until first use, and then returns the shared
            // logger mock.
            mock.Setup(o => o.GetLazy<ILogger<Firmware>>()).Returns((new Lazy<ILogger<Firmware>>(() => _firmwareControllerLoggerMock.Object)));

            // create sut
            _sut = new FirmwareUpgradeService(_firmwareUpgradeDataAccessMock.Object, _deviceDataAccessMock.Object,
                _viewDataAccessMock.Object, _localFirmwareExtractorMock.Object, _fileStorageMock.Object,
                new Mock<ILogger<FirmwareUpgradeService>>().Object, _registryClientMock.Object,
                _taskManagerClientMock.Object,
                _firmwareControllerMock.Object, _firmwarUpgradeServiceMock.Object);
        }

        # region UploadPackageForDevices
        [Test]
        public void UploadPackageForDevices_NullPackage_ThrowsException()
        {
            // ThrowsAsync passes only when this exact exception type is thrown; a derived type or
            // no exception makes the test fail.
            Assert.ThrowsAsync<ArgumentNullException>(async () =>
             {
                 await _sut.UploadPackageForDevices(null, new[] { DefaultDeviceId });
             });
        }
        /// <summary>
        /// Despite the test name, the null package goes to UploadPackageForView with view id 1.
        /// </summary>
        [Test]
        public void UploadPackage_NullPackage_ThrowsException()
        {
            Assert.ThrowsAsync<ArgumentNullException>(async () =>
             {
                 await _sut.UploadPackageForView(null, 1);
             });
        }

        [Test]
        public void UploadPackageForDevices_NoDevices_ThrowsException()
        {
            Assert.ThrowsAsync<ArgumentNullException>(async () =>
            {
                // The package is a bare IFormFile mock, so only the null device list can cause the
                // expected exception.
                await _sut.UploadPackageForDevices(new Mock<IFormFile>().Object, null);
            });
        }

        [Test]
        public void UploadPackageForView_ViewNotFound_ThrowsException()
        {
            // GetView has no setup here, so the loose mock returns its default value for the view,
            // which the service is expected to report as ViewNotFoundException.
            Assert.ThrowsAsync<ViewNotFoundException>(async () =>
             {
                 await _sut.UploadPackageForView(new Mock<IFormFile>().Object, 1);
             });
        }

        [Test]
        public void UploadPackageForView_ViewEmpty_ThrowsException()
        {
            Assert.ThrowsAsync<EmptyViewException>(async () =>
             {
                 // A default StaticViewModel is returned for view 1, and the call is expected to
                 // fail as an empty view rather than a missing one.
                 _viewDataAccessMock.Setup(x => x.GetView(1, FeatureSet.All))
                     .Returns(new StaticViewModel());
                 await _sut.UploadPackageForView(new Mock<IFormFile>().Object, 1);
             });
        }


        /// <summary>
        /// Per these cases, a system version with a numeric second segment such as 003 is expected
        /// to be Prod, as are uploads with no system version. A leading T, X or E in that segment
        /// is expected to give Debug, Service or Engineering. Any other letter, or no dotted
        /// segments at all, is expected to give None.
        /// </summary>
        [TestCase("2NG_2000.003.006", null, FirmwareVersionReleaseType.Prod)]
        [TestCase(null, "2NG_2000.003.006", FirmwareVersionReleaseType.Prod)]
        [TestCase(null, null, FirmwareVersionReleaseType.Prod)]
        [TestCase("2NG_2000.T03.006", null, FirmwareVersionReleaseType.Debug)]
        [TestCase("2NG_2000.X03.006", null, FirmwareVersionReleaseType.Service)]
        [TestCase("2NG_2000.E03.006", null, FirmwareVersionReleaseType.Engineering)]
        [TestCase("2NG_2000.C03.006", null, FirmwareVersionReleaseType.None)]
        [TestCase("2NG_2000", null, FirmwareVersionReleaseType.None)]
        public Task UploadPackageForDevices_ValidPackage_ReturnsPackageFirmwareReleaseType(string systemVersion, string engineVersion,
            FirmwareVersionReleaseType packageType)
        {
            // The callback receives the upload result, and the assertion runs inside the task this
            // test returns.
            return BuildPackageWithInformationFilesAndUploadForDevices(systemVersion, engineVersion, (r) =>
            {
                Assert.That(r.PackageFirmwareReleaseType, Is.EqualTo(packageType));
            });
        }



        /// <summary>
        /// A plain numeric system version is expected to compare as OlderVersion; with no system
        /// version the bundle is UnknownBundle, even when an engine version is given. Every version
        /// that maps to a non-Prod release type above is expected to give NonProductionBundle.
        /// </summary>
        [TestCase("2NG_2000.003.006", null, FirmwareComparisonStatus.OlderVersion)]
        [TestCase(null, "2NG_2000.003.006", FirmwareComparisonStatus.UnknownBundle)]
        [TestCase(null, null, FirmwareComparisonStatus.UnknownBundle)]
        [TestCase("2NG_2000.T03.006", null, FirmwareComparisonStatus.NonProductionBundle)]
        [TestCase("2NG_2000.X03.006", null, FirmwareComparisonStatus.NonProductionBundle)]
        [TestCase("2NG_2000.E03.006", null, FirmwareComparisonStatus.NonProductionBundle)]
        [TestCase("2NG_2000.C03.006", null, FirmwareComparisonStatus.NonProductionBundle)]
        [TestCase("2NG_2000", null, FirmwareComparisonStatus.NonProductionBundle)]
        public Task UploadPackageForDevices_ValidPackage_ReturnsDeviceFirmwareComparisonStatus(string systemVersion, string engineVersion,
            FirmwareComparisonStatus deviceFirmwareResult)
        {
            return BuildPackageWithInformationFilesAndUploadForDevices(systemVersion, engineVersion, result =>
            {
                // Only the first entry of DeviceResults is checked.
                Assert.That(result.DeviceResults[0].DeviceFirmwareComparisonStatus, Is.EqualTo(deviceFirmwareResult));
            });
        }

        # endregion
    }
}
