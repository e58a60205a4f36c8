/*
 * Unit tests for an ASP.NET Core controller that manages HyPAS application packages: each test
 * builds a new controller over Moq mocks of its data service, request container, worker service,
 * device-worker data access and logger, calls one action, blocks on it with .Result, and checks
 * the type and status code of the returned action result. SetUp registers a mocked
 * dependency-injection object with the static IoC before constructing the controller, and TearDown
 * drops the per-test references again. Some tests stub data-service calls to throw or to return
 * fixed data, and private helpers compare expected and actual values field by field.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.HyPASManagement.Controllers;
using VELRITIX.Service.HyPASManagement.Service.Abstract;
using VELRITIX.UnitTests.Fakes;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using VELRITIX.Utility.DomainModel.HyPASApplications.Exceptions;
using OBROVIK.Utility.DomainModel.HyPASApplications;
using VELRITIX.Worker.HyPASManagement.Services.Abstract;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace VELRITIX.UnitTests.HyPASManagementService.Controllers
{
    [TestFixture]
    public sealed class HyPASManagementControllerTests
    {
        /// <summary>
        /// These mocks and the controller are reassigned in SetUp before every test and set to null
        /// in TearDown, so no setup or recorded call carries over between tests.
        /// </summary>
        private Mock<ILogger<HyPASManagementController>> _logger;
        private Mock<IRequestContainer> _requestContainer;
        private Mock<IHyPASManagementService> _dataService;
        private Mock<IHyPASManagementWorkerService> _workerService;
        private HyPASManagementController _controller;
        private Mock<IDeviceWorkerDataAccess> _deviceWorkerDataAccess;
        /// <summary>
        /// Created once by the field initializer when the fixture is instantiated, not in SetUp, so
        /// every test hands this same mock object to IoC.CreateIoC, and TearDown does not reset it.
        /// </summary>
        private Mock<IDependencyInjection> dependencyInjection = new Mock<IDependencyInjection>();
        private MockControllerContext _mockControllerContext;
        /// <summary>
        /// Passed as the task name argument to Activate and Deactivate; its value plays no part in
        /// the assertions.
        /// </summary>
        public readonly string TaskName = "TaskName";

        #region SetUp & TearDown

        [SetUp]
        public void SetUp()
        {
            // Fresh Moq mocks have no setups, so any member a test does not stub returns its
            // type's default value.
            _dataService = new Mock<IHyPASManagementService>();
            _workerService = new Mock<IHyPASManagementWorkerService>();
            _logger = new Mock<ILogger<HyPASManagementController>>();
            _requestContainer = new Mock<IRequestContainer>();
            _deviceWorkerDataAccess = new Mock<IDeviceWorkerDataAccess>();

            // Runs before the controller is constructed, so code that resolves through the static
            // IoC during these tests sees this mock.
            IoC.CreateIoC(dependencyInjection.Object);
            // Arguments follow the constructor's order: data service, request container, worker
            // service, device-worker data access, logger.
            _controller = new HyPASManagementController(_dataService.Object, _requestContainer.Object, _workerService.Object, _deviceWorkerDataAccess.Object, _logger.Object);
            // Built from the controller instance, so it must come after the controller is
            // constructed.
            _mockControllerContext = new MockControllerContext(_controller);
        }

        [TearDown]
        public void TearDown()
        {
            // Dropping the references here pairs with SetUp rebuilding them;
            // _mockControllerContext and dependencyInjection are left as they are.
            _dataService = null;
            _workerService = null;
            _logger = null;
            _requestContainer = null;
            _deviceWorkerDataAccess = null;
            _controller = null;
        }

        #endregion


        #region Install
        /// <summary>
        /// Both cases call Install with a freshly constructed HypasInstallData whose properties are
        /// left at their defaults, and expect a 400 BadRequestObjectResult.
        /// </summary>
        [TestCase("")]
        [TestCase(null)]
        public void Install_BadRequest(string packageId)
        {
            var installData = new HypasInstallData();

            // .Result blocks until the task completes; an exception thrown inside the action would
            // surface here wrapped in an AggregateException, not as a returned result.
            var result = _controller.Install(installData).Result;

            ClassicAssert.NotNull(result);
            var actionResult = result as BadRequestObjectResult;
            ClassicAssert.NotNull(actionResult);
            ClassicAssert.AreEqual(actionResult.StatusCode, StatusCodes.Status400BadRequest);
        }
        #endregion

        #region Upload
        [Test]
        public void UploadFile_InternalError()
        {
            var memoryStream = new MemoryStream();
            // The FormFile wraps an empty stream but reports a length of 10 from offset 0; only
            // the object itself matters here, because the mock setup below matches this exact
            // instance.
            var file = new FormFile(memoryStream, 0, 10, "test.xml", "test.xml");
            // A plain Exception from the service is expected to become an ObjectResult with status
            // 500.
            _dataService.Setup(x => x.UploadFileAsync(file)).Throws(new Exception());

            var result = _controller.UploadFile(file).Result;

            ClassicAssert.NotNull(result);
            var actionResult = result as ObjectResult;
            ClassicAssert.NotNull(actionResult);
            ClassicAssert.AreEqual(actionResult.StatusCode, StatusCodes.Status500InternalServerError);
        }

        [Test]
        public void UploadFile_UpgradeInvalidApplicationPackage()
        {
            var memoryStream = new MemoryStream();
            var file = new FormFile(memoryStream, 0, 10, "test.xml", "test.xml");
            // A HyPASPackageException is expected to map to 400, not the 500 that a generic
            // exception produces in the previous test.
            _dataService.Setup(x => x.UploadFileAsync(file)).Throws(new HyPASPackageException());

            var result = _controller.UploadFile(file).Result;

            ClassicAssert.NotNull(result);
            var actionResult = result as ObjectResult;
            ClassicAssert.NotNull(actionResult);
            ClassicAssert.AreEqual(actionResult.StatusCode, StatusCodes.Status400BadRequest);
        }

        [Test]
        public void UploadFile_NormalFlow()
        {
            var memoryStream = new MemoryStream();
            var file = new FormFile(memoryStream, 0, 10, "test.xml", "test.xml");

            // The helper returns an already completed task, so the mock hands the controller a
            // finished result and packageUploadResult.Result can be read later without waiting.
            var packageUploadResult = MockGetPackageUploadResult();
            _dataService.Setup(x => x.UploadFileAsync(file)).Returns(packageUploadResult);

            var result = _controller.UploadFile(file).Result;

            ClassicAssert.NotNull(result);
            var actionResult = result as ObjectResult;
            ClassicAssert.NotNull(actionResult);
            ClassicAssert.AreEqual(actionResult.StatusCode, StatusCodes.Status200OK);
            // The controller's 200 result is expected to carry the upload result as its Value,
            // which is then compared against the stubbed one.
            var actualPackageUploadResult = actionResult.Value as PackageUploadResult;
            ClassicAssert.IsTrue(AssertPackageUploadResultEquals(packageUploadResult.Result, actualPackageUploadResult));
        }
        #endregion

        #region Activate
        [Test]
        public void Activate_BadRequest()
        {
            // An empty list of applications is expected to be rejected with 400.
            var applicationInfos = new List<ActivateApplicationInfo>();

            var result = _controller.Activate(TaskName, applicationInfos).Result;

            ClassicAssert.NotNull(result);
            var actionResult = result as BadRequestObjectResult;
            ClassicAssert.NotNull(actionResult);
            ClassicAssert.AreEqual(actionResult.StatusCode, StatusCodes.Status400BadRequest);
        }

        [Test]
        public void Activate_BadRequest2()
        {
            // A null collection is also expected to give 400, not an exception.
            IEnumerable<ActivateApplicationInfo> applicationInfos = null;

            var result = _controller.Activate(TaskName, applicationInfos).Result;

            ClassicAssert.NotNull(result);
            var actionResult = result as BadRequestObjectResult;
            ClassicAssert.NotNull(actionResult);
            ClassicAssert.AreEqual(actionResult.StatusCode, StatusCodes.Status400BadRequest);
        }
        #endregion

        #region Deactivate

        [Test]

        public void Deactivate_BadRequest()
        {

            // Both DeviceIds and DeactivateApplications are empty, and the boolean argument is
            // false; the controller is expected to reject this with 400.
            var request = new HyPASDeactivateRequest
            {
                DeviceIds = new string[] { },
                DeactivateApplications = new List<DeactivateHypasApplication>()
            };

            var result = _controller.Deactivate(TaskName, false, request).Result;

            ClassicAssert.NotNull(result);
            var actionResult = result as BadRequestObjectResult;
            ClassicAssert.NotNull(actionResult);
            ClassicAssert.AreEqual(actionResult.StatusCode, StatusCodes.Status400BadRequest);
        }

        [Test]
        public void Deactivate_BadRequest2()
        {

            // Same as the previous test except that DeactivateApplications is null instead of
            // empty.
            var request = new HyPASDeactivateRequest
            {
                DeviceIds = new string[] { },
                DeactivateApplications = null
            };

            var result = _controller.Deactivate(TaskName, false, request).Result;

            ClassicAssert.NotNull(result);
            var actionResult = result as BadRequestObjectResult;
            ClassicAssert.NotNull(actionResult);
            ClassicAssert.AreEqual(actionResult.StatusCode, StatusCodes.Status400BadRequest);
        }
        #endregion

        #region GetHyPASApplications

        [TestCase("deviceId")]
        public void GetHyPAS_NormalFlow(string deviceId)
        {
            var hyPASApplications = new List<HyPASApplication>()
            {
                new HyPASApplication()
                {
                    // LicenseDate is compared with == later; this works because the mock returns
                    // these same objects, so the DateTime values are identical.
                    Name = "HyPASApplication",
                    Status = HyPASStatus.Processing,
                    Category = new HyPASCategory[]{HyPASCategory.Public},
                    LicenseType = HyPASLicenseType.Device,
                    LicenseDate = DateTime.UtcNow,
                    Type = HyPASProgramType.Operating
                }
            };
            // Moq compares enumerable arguments element by element, so this setup matches any
            // single-element array containing deviceId together with the false flag.
            _dataService.Setup(x => x.GetHyPASApplications(new[] { deviceId }, false)).Returns(hyPASApplications);

            var result = _controller.GetApplications(deviceId).Result;

            ClassicAssert.NotNull(result);
            // The action is expected to return an ObjectResult whose Value is the collection
            // produced by the data service.
            var resultValues = (result as ObjectResult).Value as IEnumerable<HyPASApplication>;
            ClassicAssert.NotNull(resultValues);

            AssertEqualsHyPASApplicationCollection(hyPASApplications, resultValues);
        }
        #endregion

        #region GetHyPASActivationInfo

        [TestCase("deviceId")]
        public void GetActivationInfo_NormalFlow(string deviceId)
        {
            // Both filters are empty lists and no service call is stubbed; the test checks only
            // that the result is a non-null ObjectResult, not its status code.
            var deviceIds = new List<string>();
            var applicationIds = new List<string>();
            var result = _controller.GetActivationInfo(deviceIds, applicationIds).Result;

            ClassicAssert.NotNull(result);
            ClassicAssert.NotNull(result as ObjectResult);
        }

        #endregion

        #region GetOperations

        [TestCase()]
        public void GetOperations_BadRequest()
        {
            // HyPASModel is left unset, and the controller is expected to answer 400.
            var configurationInfo = new HyPASConfigurationInfo();
            var result = _controller.GetOperations(configurationInfo).Result;

            ClassicAssert.NotNull(result);
            var actionResult = result as BadRequestObjectResult;
            ClassicAssert.NotNull(actionResult);
            ClassicAssert.AreEqual(actionResult.StatusCode, StatusCodes.Status400BadRequest);
        }

        [Test]
        public void GetOperations_NormalFlow()
        {
            // All four parameter sets (install, upgrade, activate, deactivate) are supplied, and
            // the assertion below expects four operations back.
            var configurationInfo = new HyPASConfigurationInfo
            {
                HyPASModel = new HyPASApplicationTaskModel
                {
                    ActivateParameters = new ActivateParameters(),
                    DeactivateParameters = new DeactivateParameters()
                }
            };
            var installParameters = new InstallParameters();
            // The stubbed operation carries the install parameters serialized to JSON as its
            // Parameters string.
            var operation = new Operation { Type = OperationType.InstallHyPASPackage, Parameters = JsonHelpers.Serialize(installParameters) };
            configurationInfo.HyPASModel.InstallParameters = installParameters;
            configurationInfo.HyPASModel.UpgradeParameters = new UpgradeParameters();
            // Only the install lookup is stubbed, and it matches this same installParameters
            // object; other service calls fall back to Moq defaults.
            _dataService.Setup(x => x.GetOperationByInstallParameters(installParameters)).Returns(Task.FromResult(operation));

            var result = _controller.GetOperations(configurationInfo).Result;

            ClassicAssert.NotNull(result);
            var actionResult = result as ObjectResult;
            ClassicAssert.NotNull(actionResult);
            var operations = actionResult.Value as List<Operation>;
            ClassicAssert.NotNull(operations);
            // Four is the expected count for the four parameter sets supplied above.
            ClassicAssert.AreEqual(operations.Count, 4);
        }

        #endregion

        #region Private funcs

        /// <summary>
        /// Counts are checked first, then items are paired by position with ElementAt, so both
        /// sequences must list the applications in the same order.
        /// </summary>
        private void AssertEqualsHyPASApplicationCollection(IEnumerable<HyPASApplication> expectedApplicationList, IEnumerable<HyPASApplication> actualApplicationList)
        {
            ClassicAssert.AreEqual(expectedApplicationList.Count(), actualApplicationList.Count());
            for (int i = 0; i < expectedApplicationList.Count(); i++)
            {
                var expectedApplication = expectedApplicationList.ElementAt(i);
                var actualApplication = actualApplicationList.ElementAt(i);
                ClassicAssert.IsTrue(AreEqualHyPASApplication(expectedApplication, actualApplication));
            }
        }

        /// <summary>
        /// Name and Version are compared with ordinal (case-sensitive) comparison; Category is not
        /// among the compared fields.
        /// </summary>
        private bool AreEqualHyPASApplication(HyPASApplication expectedApplication, HyPASApplication actualApplication)
        {
            if (string.CompareOrdinal(expectedApplication.Name, actualApplication.Name) == 0 &&
                expectedApplication.Status == actualApplication.Status &&
                expectedApplication.LicenseType == actualApplication.LicenseType &&
                expectedApplication.LicenseDate == actualApplication.LicenseDate &&
                expectedApplication.Type == actualApplication.Type &&
                string.CompareOrdinal(expectedApplication.Version, actualApplication.Version) == 0 && expectedApplication.RemainingTrialCounts == actualApplication.RemainingTrialCounts &&
                expectedApplication.TrialExpirationDate == actualApplication.TrialExpirationDate &&
                expectedApplication.StateType == actualApplication.StateType)
                return true;

            return false;
        }

        private bool AssertPackageUploadResultEquals(PackageUploadResult expectPackagesUploadResult, PackageUploadResult actualPackagesUploadResult)
        {
            // The flag starts false and is overwritten only inside the loop, so when both sides
            // have zero packages the method returns false.
            var propertyEquel = false;
            // Differing package counts or IsSuccess values skip the loop and give false at once.
            if (expectPackagesUploadResult.Packages.Count() == actualPackagesUploadResult.Packages.Count() &&
              expectPackagesUploadResult.IsSuccess == actualPackagesUploadResult.IsSuccess)
            {
                for (int i = 0; i < expectPackagesUploadResult.Packages.Count(); i++)
                {
                    var expectedPackage = expectPackagesUploadResult.Packages.ElementAt(i);
                    var actualPackage = actualPackagesUploadResult.Packages.ElementAt(i);

                    // Each package is compared field by field on identifiers, names, the four
                    // header version numbers, IsActivationRequired, KMC and Version.
                    if (expectedPackage.ApplicationId == actualPackage.ApplicationId &&
                      expectedPackage.ApplicationName == actualPackage.ApplicationName &&
                      expectedPackage.Header1MajorVersion == actualPackage.Header1MajorVersion &&
                      expectedPackage.Header1MinorVersion == actualPackage.Header1MinorVersion &&
                      expectedPackage.Header2MajorVersion == actualPackage.Header2MajorVersion &&
                      expectedPackage.Header2MinorVersion == actualPackage.Header2MinorVersion &&
                      expectedPackage.IsActivationRequired == actualPackage.IsActivationRequired &&
                      expectedPackage.KMC == actualPackage.KMC &&
                      expectedPackage.PackageId == actualPackage.PackageId &&
                      expectedPackage.Version == actualPackage.Version
                      )
                    {
                        propertyEquel = true;
                    }
                    else
                    {
                        propertyEquel = false;
                    }
                }
            }
            return propertyEquel;
        }

        /// <summary>
        /// Fixed values make the upload result predictable; for example Header1MajorVersion 44 must
        /// come back unchanged through the controller for the comparison to pass.
        /// </summary>
        private Task<PackageUploadResult> MockGetPackageUploadResult()
        {
            var packageInformation = new PackageInformation
            {
                ApplicationId = "ApplicationId",
                ApplicationName = "ApplicationName",
                Header1MajorVersion = 44,
                Header1MinorVersion = 33,
                Header2MajorVersion = 11,
                Header2MinorVersion = 22,
                IsActivationRequired = false,
                KMC = true,
                PackageId = "PackageId",
                Version = "Version"
            };

            var packages = new List<PackageInformation>();
            packages.Add(packageInformation);
            // Wrapping the result in Task.FromResult lets the mock return it from the async
            // UploadFileAsync as an already completed task.
            return Task.FromResult(new PackageUploadResult
            {
                IsSuccess = true,
                Packages = packages
            });
        }
        #endregion
    }
}
