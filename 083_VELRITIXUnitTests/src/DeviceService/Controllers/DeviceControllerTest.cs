/*
 * Unit tests for the device controller. Each test builds the controller over Moq mocks of its
 * device service, worker, request container, logger, audit-log manager and memory cache, calls one
 * action, and asserts the IActionResult type, status code or payload; most tests block on the
 * action's Task with .Result. SetUp runs before every test, so the mocks and the controller are
 * rebuilt each time, while the audit-log collaborator mocks are field initializers created once
 * with the fixture instance. Normal-flow tests stub one IDeviceService method with data from the
 * private builders at the bottom, then compare the controller's payload through the overloaded
 * Validate helpers, which check some types field by field and some collections only by count.
 * Bad-parameter tests stub nothing and expect 400, and error tests make the service return false
 * and expect 500.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.Service.Device.Controllers;
using VELRITIX.Service.Device.Services.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.RequestModels;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using VELRITIX.Worker.Device.Services;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.AuditLogCore;
using OBROVIK.Utility.AuditLogCore.Abstract;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using OBROVIKBrand = OBROVIK.Utility.DomainModel.FeatureSupport.Brand;
using OBROVIKFeatureManager = OBROVIK.Utility.FeatureSupport.FeatureManager;
using OBROVIKFeatureSet = OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet;

#pragma warning disable UT0002 // Methods with NUnit TestAttribute / TestCaseAttribute should have OBROVIK category TestCaseId
namespace VELRITIX.UnitTests.DeviceService.Controllers
{
    /// <summary>
    /// NUnit by default creates one instance of this fixture and calls SetUp before each test.
    /// State assigned in SetUp is therefore fresh per test, while field initializers run only once
    /// for the whole fixture.
    /// </summary>
    [TestFixture]
    public class DeviceControllerTest
    {
        /// <summary>
        /// These fields are assigned in SetUp and replaced before every test, so a setup or
        /// verification made by one test never carries into the next.
        /// </summary>
        private Mock<ILogger<DeviceController>> _loggerMock;
        private Mock<IDeviceService>            _deviceServiceMock;
        private Mock<IRequestContainer>         _requestContainerMock;
        private Mock<IAuditLogManager>          _auditLogManagerMock;
        private Mock<IMemoryCache>              _memoryCacheMock;
        /// <summary>
        /// Built over the controller in SetUp, so it must be created after the controller exists.
        /// </summary>
        private MockControllerContext           _controllerContext;
        /// <summary>
        /// The controller under test, rebuilt in SetUp from the mock objects above.
        /// </summary>
        private DeviceController                _controller;
        /// <summary>
        /// These are collaborators of the real AuditLogSession that the audit-log manager stub
        /// returns. Unlike the mocks above, they are initialized with the fixture instance rather
        /// than in SetUp, so the session built in every test reuses these same three mocks.
        /// </summary>
        private Mock<IAuditLogDataAccess>       _auditLogDataAccessMock = new();
        private Mock<ILogger<AuditLogSession>>  _auditLogLoggerMock     = new();
        private Mock<IAuditEmailSender>         _auditEmailMock         = new();

        /// <summary>
        /// Runs before each test: it creates fresh mocks, registers a mocked dependency container
        /// with the static IoC, builds the controller, and stubs audit-session creation.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            // new Mock<T>() is loose, so any member without a setup returns a default (null,
            // false, 0 or an empty value) instead of throwing. The TaskNotCreated and BadParams
            // tests rely on this because they stub nothing.
            _deviceServiceMock    = new Mock<IDeviceService>();
            _requestContainerMock = new Mock<IRequestContainer>();
            _loggerMock           = new Mock<ILogger<DeviceController>>();
            _auditLogManagerMock  = new Mock<IAuditLogManager>();
            _memoryCacheMock      = new Mock<IMemoryCache>();

            // The worker mock is only handed to the controller's constructor. It has no setups, so
            // every call the controller makes on it returns Moq's default.
            Mock<IDeviceWorkerService> deviceWorkerMock = new Mock<IDeviceWorkerService>();

            // The mocked container is registered in the static IoC before the GetLazy setup is
            // added. Moq applies a setup only to matching calls made after it, so code receives
            // the feature provider only when it asks after this point.
            Mock<IDependencyInjection> depInjMock = new Mock<IDependencyInjection>();
            IoC.CreateIoC(depInjMock.Object);
            // Any request for a lazy IFeatureStateProvider gets a Lazy wrapping a feature manager
            // built with the feature set and brand named here and an empty capability list. The
            // manager is constructed only when the Lazy's Value is first read, not at setup time.
            depInjMock.Setup(o => o.GetLazy<IFeatureStateProvider>()).Returns(new Lazy<IFeatureStateProvider>(() =>
                                                                                                                   new OBROVIKFeatureManager("OBROVIK"
                                                                                                                                       , OBROVIKFeatureSet.eMFP
                                                                                                                                       , OBROVIKBrand.KYO
                                                                                                                                       , Enumerable.Empty<
                                                                                                                                             SysCapability>())));

            // Constructor arguments are the mock objects, passed in the order the controller's
            // constructor declares them.
            _controller = new DeviceController(_deviceServiceMock.Object, deviceWorkerMock.Object, _requestContainerMock.Object, _loggerMock.Object, _auditLogManagerMock.Object, _memoryCacheMock.Object);

            // Wraps the controller just built, which is why this must follow the constructor call
            // above.
            _controllerContext = new MockControllerContext(_controller);

            // Any non-null session name returns the same AuditLogSession instance for the whole
            // test, because Returns is given a value rather than a factory. A null name falls
            // outside this setup and gets Moq's default. The session is a real object whose data
            // access, logger and email sender are the shared field mocks.
            _auditLogManagerMock.Setup(service => service.CreateAuditLogSession(It.IsNotNull<string>())).Returns(new AuditLogSession(string.Empty, _auditLogDataAccessMock.Object, _auditLogLoggerMock.Object, _auditEmailMock.Object));
        }

        #region RefreshGeneralInfo

        /// <summary>
        /// The request container and worker are not stubbed, so whatever the controller asks of
        /// them returns Moq defaults. In that situation the test expects an ObjectResult whose
        /// Value is null, rather than an exception or a bare status result.
        /// </summary>
        [TestCase("deviceId")]
        public void RefreshGeneralInfo_TaskNotCreated(string deviceId)
        {
            // .Result blocks until the action's Task completes. If the action throws, the
            // exception arrives wrapped in an AggregateException and the test errors instead of
            // failing an assertion.
            IActionResult result = _controller.RefreshGeneralInfo(deviceId).Result;

            ClassicAssert.NotNull(result);

            // as yields null when the result is not an ObjectResult, so the following NotNull
            // assertion is what checks the result type.
            ObjectResult objectResult = result as ObjectResult;
            ClassicAssert.NotNull(objectResult);
            ClassicAssert.Null(objectResult.Value);
        }
        #endregion

        #region GetGeneralInfo

        /// <summary>
        /// The stub returns a fully built DeviceProperties only for this exact deviceId, because
        /// Moq matches string arguments by value. The payload is then checked section by section
        /// through Validate(DeviceProperties, DeviceProperties).
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1843_16")]
        [OBROVIKTestCaseId("OBROVIK-1843_17")]
        [OBROVIKTestCaseId("OBROVIK-1843_18")]
        [OBROVIKTestCaseId("OBROVIK-1843_19")]
        [OBROVIKTestCaseId("OBROVIK-1843_20")]
        [OBROVIKTestCaseId("OBROVIK-1843_21")]
        [OBROVIKTestCaseId("OBROVIK-1843_22")]
        [OBROVIKTestCaseId("OBROVIK-1843_23")]
        [OBROVIKTestCaseId("OBROVIK-1843_24")]
        [OBROVIKTestCaseId("OBROVIK-1843_25")]
        [OBROVIKTestCaseId("OBROVIK-1843_26")]
        [OBROVIKTestCaseId("OBROVIK-1843_27")]
        [OBROVIKTestCaseId("OBROVIK-1843_28")]
        [TestCase("deviceId")]
        public void GetGeneralInfo_NormalFlow(string deviceId)
        {
            // The builder uses deviceId only for BaseInfo.DeviceId, so that check confirms the id
            // the controller was given is the one that comes back.
            DeviceProperties deviceProperties = this.GetDeviceProperties(deviceId);

            _deviceServiceMock.Setup(service => service.GetDeviceProperties(deviceId)).Returns(deviceProperties);

            IActionResult result = _controller.GetGeneralInfo(deviceId).Result;

            ClassicAssert.NotNull(result);

            // If the result is not an ObjectResult, the parenthesised as yields null and reading
            // .Value throws NullReferenceException. The test then errors rather than failing with
            // an assertion message.
            DeviceProperties actualResult = (result as ObjectResult).Value as DeviceProperties;
            ClassicAssert.NotNull(actualResult);

            this.Validate(deviceProperties, actualResult);
        }
        #endregion

        #region RestoreDevices

        /// <summary>
        /// NUnit's Ignore attribute marks this test and the other three RestoreDevices tests as
        /// ignored, so none of them runs; the reason string is only reported.
        /// </summary>
        [Test]
        [Ignore("Ignore. Deprecated API.")]
        public void RestoreDevices_EmptyDeviceIdsCollection_InternalServerErrorReturned()
        {
            // This passes an empty id list with no service stub, and the test expects a 500 status
            // result.
            IEnumerable<string> deviceIds = new List<string>();

            IActionResult result = _controller.RestoreDevicesDeprecated(deviceIds);

            ClassicAssert.NotNull(result);
            
            // The test expects a bare StatusCodeResult carrying only a status code and no body,
            // not an ObjectResult.
            ClassicAssert.IsTrue(result is StatusCodeResult);
            ClassicAssert.AreEqual(StatusCodes.Status500InternalServerError, (result as StatusCodeResult).StatusCode);
        }

        [Test]
        [Ignore("Ignore. Deprecated API.")]
        public void RestoreDevices_ValidDeviceIdsParameter_OkResult()
        {
            List<string> deviceIds = new List<string>() { "deviceId1", "deviceId2" };

            // It.IsNotNull matches any non-null collection, so the stub does not depend on which
            // collection instance the controller forwards.
            _deviceServiceMock.Setup(service => service.RestoreDevices(It.IsNotNull<IEnumerable<string>>())).Returns(true);

            IActionResult result = _controller.RestoreDevicesDeprecated(deviceIds);

            ClassicAssert.NotNull(result);
            
            // OkResult derives from StatusCodeResult, so checking for OkResult specifically
            // separates the success path from the 500 path of the tests around it.
            ClassicAssert.IsTrue(result is OkResult);
            ClassicAssert.AreEqual(StatusCodes.Status200OK, (result as OkResult).StatusCode);
        }

        [Test]
        [Ignore("Ignore. Deprecated API.")]
        public void RestoreDevices_ServiceReturnsError_InternalServerErrorReturned()
        {
            List<string> deviceIds = new List<string>() { "deviceId1", "deviceId2" };

            // Returning false makes the service report failure, and the test expects that to
            // surface as a 500 status result.
            _deviceServiceMock.Setup(service => service.RestoreDevices(It.IsNotNull<IEnumerable<string>>())).Returns(false);

            IActionResult result = _controller.RestoreDevicesDeprecated(deviceIds);

            ClassicAssert.NotNull(result);
            
            ClassicAssert.IsTrue(result is StatusCodeResult);
            ClassicAssert.AreEqual(StatusCodes.Status500InternalServerError, (result as StatusCodeResult).StatusCode);
        }

        [Test]
        [Ignore("Ignore. Deprecated API.")]
        public void RestoreDevices_ValidDeviceIdsParameter_ServiceCalledWithCorrectParameters()
        {
            List<string> deviceIds           = new List<string>() { "deviceId1", "deviceId2" };
            // Captures the collection the controller forwards to the service. It stays null if the
            // service is never called.
            IEnumerable<string> deviceIdsToCheck = null;

            // The Callback runs on each matching call before the stubbed true is returned, storing
            // the forwarded ids for the membership checks below.
            _deviceServiceMock.Setup(service => service.RestoreDevices(It.IsNotNull<IEnumerable<string>>())).Callback<IEnumerable<string>>(ids => deviceIdsToCheck = ids).Returns(true);

            _controller.RestoreDevicesDeprecated(deviceIds);

            // Times.Once fails the test if the controller calls RestoreDevices zero times or more
            // than once for one request.
            _deviceServiceMock.Verify(service => service.RestoreDevices(It.IsNotNull<IEnumerable<string>>()), Times.Once);

            // Has.Member checks containment only, so a different order or extra ids would still
            // pass. With the two ids here, both must reach the service.
            foreach (string deviceId in deviceIds) Assert.That(deviceIdsToCheck, Has.Member(deviceId));
        }
        #endregion

        #region RefreshAlerts

        /// <summary>
        /// Same unstubbed pattern as RefreshGeneralInfo_TaskNotCreated: the test expects an
        /// ObjectResult with a null Value when nothing is stubbed.
        /// </summary>
        [TestCase("deviceId")]
        public void RefreshAlerts_TaskNotCreated(string deviceId)
        {
            IActionResult result = _controller.RefreshAlerts(deviceId).Result;

            ClassicAssert.NotNull(result);

            ObjectResult objectResult = result as ObjectResult;
            ClassicAssert.NotNull(objectResult);
            ClassicAssert.Null(objectResult.Value);
        }
        #endregion

        #region GetAlerts

        [TestCase("deviceId")]
        public void GetAlerts_NormalFlow(string deviceId)
        {
            // The alert is timestamped with DateTime.Now. Only the count is compared below, so the
            // exact time never affects the outcome.
            List<DeviceAlertViewModel> expectedResult = new List<DeviceAlertViewModel>();
            expectedResult.Add(new DeviceAlertViewModel(true, DateTime.Now, "test", "test", "1", "8"));

            _deviceServiceMock.Setup(x => x.GetDeviceAlerts(deviceId)).Returns(expectedResult);

            IActionResult result = _controller.GetAlerts(deviceId).Result;

            ClassicAssert.NotNull(result);

            // The Value is cast to the interface, so any IEnumerable<DeviceAlertViewModel> the
            // controller returns is accepted, not only the List built here.
            IEnumerable<DeviceAlertViewModel> actualResult = (result as ObjectResult).Value as IEnumerable<DeviceAlertViewModel>;
            ClassicAssert.NotNull(actualResult);
            // Count() enumerates the payload, and it must equal 1 here, the single alert added
            // above.
            ClassicAssert.AreEqual(expectedResult.Count, actualResult.Count());
        }
        #endregion
        
        #region RefreshCounters

        /// <summary>
        /// Same unstubbed pattern as the other Refresh tests: the test expects an ObjectResult with
        /// a null Value.
        /// </summary>
        [TestCase("deviceId")]
        public void RefreshCounters_TaskNotCreated(string deviceId)
        {
            IActionResult result = _controller.RefreshCounters(deviceId).Result;

            ClassicAssert.NotNull(result);

            ObjectResult objectResult = result as ObjectResult;
            ClassicAssert.NotNull(objectResult);
            ClassicAssert.Null(objectResult.Value);
        }
        #endregion

        #region GetCounters

        [TestCase("deviceId")]
        public void GetCounters_NormalFlow(string deviceId)
        {
            // The builder sets exactly the three counters that Validate(DeviceCounters,
            // DeviceCounters) compares, with values 33, 55 and 66.
            DeviceCounters counters = GetDeviceCounters();

            _deviceServiceMock.Setup(x => x.GetDeviceCounters(deviceId)).Returns(counters);

            IActionResult result = _controller.GetCounters(deviceId).Result;

            ClassicAssert.NotNull(result);

            DeviceCounters actualResult = (result as ObjectResult).Value as DeviceCounters;
            ClassicAssert.NotNull(actualResult);

            // Only those three counters are compared, so other DeviceCounters fields are not
            // checked by this test.
            this.Validate(counters, actualResult);
        }

        #endregion
        #region GetDeviceCountersHistory

        [TestCase("deviceId")]
        public void GetDeviceCountersHistory_NormalFlow(string deviceId)
        {
            // The same constant is used for the stub and the call. Moq matches the enum by value,
            // so if the controller passed a different range it would get Moq's default instead of
            // the list.
            const DataRange range = DataRange.Day;

            DeviceCounters counters = GetDeviceCounters();
            List<DeviceCounters> expectedResult = new List<DeviceCounters>() { counters };

            _deviceServiceMock.Setup(x => x.GetDeviceCountersHistory(deviceId, range)).Returns(expectedResult);

            IActionResult result = _controller.GetDeviceCountersHistory(deviceId, range).Result;

            ClassicAssert.NotNull(result);

            IEnumerable<DeviceCounters> actualResult = (result as ObjectResult).Value as IEnumerable<DeviceCounters>;
            ClassicAssert.NotNull(actualResult);
            // The count must be 1. That guarantees both FirstOrDefault calls below return an
            // element rather than null.
            ClassicAssert.AreEqual(expectedResult.Count, actualResult.Count());

            // This compares the single entry through the DeviceCounters overload, checking the
            // same three fields as GetCounters_NormalFlow.
            this.Validate(expectedResult.FirstOrDefault(), actualResult.FirstOrDefault());
        }
        #endregion

        #region Description

        /// <summary>
        /// The description is a long run of '1' characters broken by CRLF and indentation. No
        /// service stub is made, and the test expects the controller to reject the value with a
        /// BadRequestObjectResult and status 400.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-666_35")]
        [TestCase("deviceId", "111111111111111111\r\n            11111111111111111111111111111111111111\r\n            11111111111111111111111111111111111111\r\n            11111111111111111111111111111111111111\r\n            11111111111111111111111111111111111111\r\n            11111111111111111111111111111111111111\r\n            11111111111111111111111111111111111111\r\n            1111")]
        public void UpdateDescription_BadParams(string deviceId, string description)
        {
            IActionResult result = _controller.UpdateDescription(deviceId, description).Result;

            ClassicAssert.NotNull(result);

            // BadRequestObjectResult carries a body, so a bare BadRequestResult from the
            // controller would make this cast null and fail the next assertion.
            BadRequestObjectResult objectResult = result as BadRequestObjectResult;
            ClassicAssert.NotNull(objectResult);
            ClassicAssert.AreEqual(objectResult.StatusCode, 400);
        }

        /// <summary>
        /// This calls UpdateDescription, with the service stubbed to report failure for this id and
        /// description, and expects an ObjectResult carrying status 500.
        /// </summary>
        [TestCase("deviceId", "description")]
        public void RefreshGeneralInfo_Error(string deviceId, string description)
        {
            // Both arguments are strings, so Moq matches them by value, and the controller must
            // forward exactly this id and description for the stubbed false to apply.
            _deviceServiceMock.Setup(x => x.UpdateDeviceDescription(deviceId, description)).Returns(false);

            IActionResult result = _controller.UpdateDescription(deviceId, description).Result;

            ClassicAssert.NotNull(result);

            ObjectResult objectResult = result as ObjectResult;
            ClassicAssert.NotNull(objectResult);
            ClassicAssert.AreEqual(objectResult.StatusCode, 500);
        }

        /// <summary>
        /// This also calls UpdateDescription; with the service stubbed to return true, the test
        /// expects an OkResult with status 200.
        /// </summary>
        [TestCase("deviceId", "description")]
        public void RefreshGeneralInfo_NormalFlow(string deviceId, string description)
        {
            _deviceServiceMock.Setup(x => x.UpdateDeviceDescription(deviceId, description)).Returns(true);

            IActionResult result = _controller.UpdateDescription(deviceId, description).Result;

            ClassicAssert.NotNull(result);

            // An ObjectResult wrapping status 200 would not pass; the test requires the body-less
            // OkResult.
            OkResult objectResult = result as OkResult;
            ClassicAssert.NotNull(objectResult);
            ClassicAssert.AreEqual(objectResult.StatusCode, 200);
        }
        #endregion

        #region Location
        /// <summary>
        /// The same long repeated-digit input as the description test, sent to UpdateLocation, and
        /// the test expects a 400 BadRequestObjectResult.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-666_35")]
        [TestCase("deviceId", "111111111111111111\r\n            11111111111111111111111111111111111111\r\n            11111111111111111111111111111111111111\r\n            11111111111111111111111111111111111111\r\n            11111111111111111111111111111111111111\r\n            11111111111111111111111111111111111111\r\n            11111111111111111111111111111111111111\r\n            1111")]
        public void UpdateLocation_BadParams(string deviceId, string location)
        {
            IActionResult result = _controller.UpdateLocation(deviceId, location).Result;

            ClassicAssert.NotNull(result);

            BadRequestObjectResult objectResult = result as BadRequestObjectResult;
            ClassicAssert.NotNull(objectResult);
            ClassicAssert.AreEqual(objectResult.StatusCode, 400);
        }

        /// <summary>
        /// A short, plain location with nothing stubbed, and the test expects an ObjectResult whose
        /// Value is null, like the Refresh tests.
        /// </summary>
        [TestCase("deviceId", "location")]
        public void UpdateLocation_TaskNotCreated(string deviceId, string location)
        {
            IActionResult result = _controller.UpdateLocation(deviceId, location).Result;

            ClassicAssert.NotNull(result);

            ObjectResult objectResult = result as ObjectResult;
            ClassicAssert.NotNull(objectResult);
            ClassicAssert.Null(objectResult.Value);
        }
        #endregion

        #region UpdateConnectionSettings
        
        /// <summary>
        /// Null connection settings with a valid id: the test expects the controller to answer 400
        /// with a BadRequestObjectResult.
        /// </summary>
        [TestCase("deviceId")]
        public void UpdateConn_BadParams(string deviceId)
        {
            IActionResult result = _controller.UpdateConnectionSettings(deviceId, null).Result;

            ClassicAssert.NotNull(result);

            BadRequestObjectResult objectResult = result as BadRequestObjectResult;
            ClassicAssert.NotNull(objectResult);
            ClassicAssert.AreEqual(objectResult.StatusCode, 400);
        }

        [OBROVIKTestCaseId("OBROVIK-666_34")]
        [TestCase("deviceId")]
        public void UpdateConn_Error(string deviceId)
        {
            // The same instance is used in the stub and in the call. Moq matches reference-type
            // arguments with Equals, so the setup applies when the controller forwards this
            // object.
            DeviceConnectionParams connectionParams = this.GetDeviceConnectionParams();

            // A false result from the service is expected to become an ObjectResult with status
            // 500.
            _deviceServiceMock.Setup(x => x.UpdateDeviceConnectionParams(deviceId, connectionParams)).Returns(false);

            IActionResult result = _controller.UpdateConnectionSettings(deviceId, connectionParams).Result;

            ClassicAssert.NotNull(result);

            ObjectResult objectResult = result as ObjectResult;
            ClassicAssert.NotNull(objectResult);
            ClassicAssert.AreEqual(objectResult.StatusCode, 500);
        }

        [OBROVIKTestCaseId("OBROVIK-666_34")]
        [TestCase("deviceId")]
        public void UpdateConn_NormalFlow(string deviceId)
        {
            DeviceConnectionParams connectionParams = this.GetDeviceConnectionParams();

            // A true result from the service is expected to become an OkResult with status 200.
            _deviceServiceMock.Setup(x => x.UpdateDeviceConnectionParams(deviceId, connectionParams)).Returns(true);

            IActionResult result = _controller.UpdateConnectionSettings(deviceId, connectionParams).Result;

            ClassicAssert.NotNull(result);

            OkResult objectResult = result as OkResult;
            ClassicAssert.NotNull(objectResult);
            ClassicAssert.AreEqual(objectResult.StatusCode, 200);
        }
        #endregion

        #region Tags

        /// <summary>
        /// The three cases are an empty id with null tags, a null id with null tags, and a valid id
        /// with a DeviceTags object whose Tags property is never assigned. isParamNull true means
        /// that object is created and passed. Every case expects 400.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-666_35")]
        [TestCase("", false, 2)]
        [TestCase(null, false, 2)]
        [TestCase("deviceId", true, 2)]
        public void UpdateTags_BadParams(string deviceId, bool isParamNull, int tagsOperationType)
        {
            DeviceTags tags = null;

            if (isParamNull)
            {
                tags = new DeviceTags();
            }

            // The operation type passed to the controller is 2 in every case, whatever the case
            // supplies.
            tagsOperationType = 2;
            IActionResult result = _controller.UpdateTags(deviceId, tags, tagsOperationType).Result;

            ClassicAssert.NotNull(result);

            BadRequestObjectResult objectResult = result as BadRequestObjectResult;
            ClassicAssert.NotNull(objectResult);
            ClassicAssert.AreEqual(objectResult.StatusCode, 400);
        }

        /// <summary>
        /// A valid id and a single tag made of a long run of '1' characters; the test expects the
        /// controller to reject it with 400.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-666_35")]
        [TestCase("deviceId", 2)]
        public void UpdateTags_BadParams2(string deviceId, int tagsOperationType)
        {
            DeviceTags tags = new DeviceTags();
            // This one oversized tag is the only entry in the list, so any 400 is tied to the tag
            // value itself.
            string tag = "111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111";
            tags.Tags = new List<string>() { tag };

            tagsOperationType = 2;
            IActionResult result = _controller.UpdateTags(deviceId, tags, tagsOperationType).Result;

            ClassicAssert.NotNull(result);

            BadRequestObjectResult objectResult = result as BadRequestObjectResult;
            ClassicAssert.NotNull(objectResult);
            ClassicAssert.AreEqual(objectResult.StatusCode, 400);
        }

        [OBROVIKTestCaseId("OBROVIK-666_35")]
        [TestCase("deviceId", "tag", 2)]
        public void UpdateTags_Error(string deviceId, string tag, int tagsOperationType)
        {
            // A single short tag with a valid id, so the request passes the input checks the
            // BadParams tests exercise.
            DeviceTags tags = new DeviceTags();
            tags.Tags            = new List<string>() { tag };
            tagsOperationType = 2;

            // Moq compares the list argument with Equals, which for List<string> is reference
            // equality. This setup therefore applies only if the controller forwards this same
            // Tags list instance, along with the same id and operation type 2.
            _deviceServiceMock.Setup(x => x.UpdateDeviceTags(deviceId, tags.Tags, tagsOperationType)).Returns(false);

            IActionResult result = _controller.UpdateTags(deviceId, tags, tagsOperationType).Result;

            ClassicAssert.NotNull(result);

            ObjectResult objectResult = result as ObjectResult;
            ClassicAssert.NotNull(objectResult);
            ClassicAssert.AreEqual(objectResult.StatusCode, 500);
        }

        /// <summary>
        /// This mirrors UpdateTags_Error with the service returning true, and the test expects an
        /// OkResult with status 200.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-666_35")]
        [TestCase("deviceId", "tag", 2)]
        public void UpdateTags_NormalFlow(string deviceId, string tag, int tagsOperationType)
        {
            DeviceTags tags = new DeviceTags();
            tags.Tags       = new List<string>() { tag };

            tagsOperationType = 2;
            // The same argument-matching rule applies as in UpdateTags_Error. If the controller
            // passed a different list instance, the stub would not match and Moq's default false
            // would be returned instead of true.
            _deviceServiceMock.Setup(x => x.UpdateDeviceTags(deviceId, tags.Tags, tagsOperationType)).Returns(true);

            IActionResult result = _controller.UpdateTags(deviceId, tags, tagsOperationType).Result;

            ClassicAssert.NotNull(result);

            OkResult objectResult = result as OkResult;
            ClassicAssert.NotNull(objectResult);
            ClassicAssert.AreEqual(objectResult.StatusCode, 200);
        }
        #endregion
        
        #region GetTonersHistory

        [TestCase("deviceId")]
        public void GetTonersHistory_NormalFlow(string deviceId)
        {
            const DataRange range = DataRange.Day;

            // Every colour is 1, and the list holds this one entry, which is the only element
            // Validate compares field by field.
            Toners counters             = new Toners() { Black = 1, Cyan = 1, Yellow = 1, Magenta = 1 };
            List<Toners> expectedResult = new List<Toners>() { counters };

            _deviceServiceMock.Setup(x => x.GetTonerHistory(deviceId, range)).Returns(expectedResult);

            IActionResult result = _controller.GetTonersHistory(deviceId, range).Result;

            ClassicAssert.NotNull(result);

            IEnumerable<Toners> actualResult = (result as ObjectResult).Value as IEnumerable<Toners>;
            ClassicAssert.NotNull(actualResult);

            // This resolves to the Validate(IEnumerable<Toners>, IEnumerable<Toners>) overload,
            // which checks the count and then the four colours of the first element.
            this.Validate(expectedResult, actualResult);
        }
        #endregion

        #region RefreshCertificates

        /// <summary>
        /// Same unstubbed pattern as the other Refresh tests: the test expects an ObjectResult with
        /// a null Value.
        /// </summary>
        [TestCase("deviceId")]
        public void RefreshCertificates_TaskNotCreated(string deviceId)
        {
            IActionResult result = _controller.RefreshCertificates(deviceId).Result;

            ClassicAssert.NotNull(result);

            ObjectResult objectResult = result as ObjectResult;
            ClassicAssert.NotNull(objectResult);
            ClassicAssert.Null(objectResult.Value);
        }
        #endregion

        #region GetCertificates

        [TestCase("deviceId")]
        public void GetCertificates_NormalFlow(string deviceId)
        {
            // One certificate with two assigned protocols in a fixed order. The Validate overloads
            // compare protocols position by position, so the order here is part of what the test
            // checks.
            IEnumerable<DeviceCertificate> expectedResult = new List<DeviceCertificate>
                                                            {
                                                                new DeviceCertificate
                                                                {
                                                                    CertificateNumber = "Device Certificate 1",
                                                                    Status            = CertificateStatusType.Subscribed,
                                                                    Subject           = "CN=KM26EDF7, C=GB",
                                                                    AssignedProtocols = new List<AssignmentProtocolType> { AssignmentProtocolType.IEEE802_1x, AssignmentProtocolType.IPsec },
                                                                    Expiration        = DateTime.Now
                                                                }
                                                            };
            _deviceServiceMock.Setup(x => x.GetDeviceCertificates(deviceId)).Returns(expectedResult);

            IActionResult result = _controller.GetCertificates(deviceId).Result;

            ClassicAssert.NotNull(result);

            IEnumerable<DeviceCertificate> actualResult = (result as ObjectResult).Value as IEnumerable<DeviceCertificate>;
            ClassicAssert.NotNull(actualResult);

            // The certificate overload checks the count first, then each certificate in order
            // through the bool Validate(DeviceCertificate, DeviceCertificate).
            this.Validate(expectedResult, actualResult);
        }

        #endregion
        #region GetDeviceHomePage

        [NUnit.Framework.Test]
        public void GetDeviceHomePage_OnDefault()
        {
            const string deviceId = "test_device1";

            DeviceHomePage expected = new DeviceHomePage { IsSupportSsl = true, IpAddress = "192.168.50.100", Link = "https://192.168.50.100" };

            // GetDeviceHomePage on the service returns a Task, so the stub wraps the expected
            // object in Task.FromResult.
            _deviceServiceMock.Setup(x => x.GetDeviceHomePage(deviceId)).Returns(Task.FromResult(expected));

            IActionResult result = _controller.GetDeviceHomePage(deviceId).Result;
            ClassicAssert.NotNull(result);

            ObjectResult achievedResult = result as ObjectResult;
            ClassicAssert.NotNull(achievedResult);
            // ClassicAssert.AreEqual uses Equals. Unless DeviceHomePage overrides it, this passes
            // only when the controller returns the same instance the stub produced.
            ClassicAssert.AreEqual(achievedResult.Value, expected);
        }
        #endregion

        #region GetDevicesByViewId

        /// <summary>
        /// View id 0 together with a request left at its defaults, and nothing stubbed. The test
        /// expects 400, though it does not separate whether the id or the request causes the
        /// rejection.
        /// </summary>
        [NUnit.Framework.Test]
        public void GetDevicesByViewId_OnInvalidRequest()
        {
            // Arrange
            GetDevicesRequest request = new GetDevicesRequest();

            // Act
            IActionResult result = _controller.GetDevices(0, request).Result;
            ClassicAssert.NotNull(result);

            BadRequestObjectResult statusCodeResult = result as BadRequestObjectResult;
            ClassicAssert.NotNull(statusCodeResult);
            // StatusCode on the result is an int?; .Value throws InvalidOperationException if it
            // is null, which would error the test.
            ClassicAssert.AreEqual(statusCodeResult.StatusCode.Value, StatusCodes.Status400BadRequest);
        }

        /// <summary>
        /// A non-zero view id keeps the rejection on the request itself, whose PageNumber is
        /// explicitly 0. The test expects 400.
        /// </summary>
        [NUnit.Framework.Test]
        public void GetDevicesByViewId_OnInvalidBaseRequest()
        {
            // Arrange
            GetDevicesRequest request = new GetDevicesRequest
                                        {
                                            PageNumber = 0
                                        };

            // Act
            IActionResult result = _controller.GetDevices(1, request).Result;
            ClassicAssert.NotNull(result);

            BadRequestObjectResult statusCodeResult = result as BadRequestObjectResult;
            ClassicAssert.NotNull(statusCodeResult);
            ClassicAssert.AreEqual(statusCodeResult.StatusCode.Value, StatusCodes.Status400BadRequest);
        }

        /// <summary>
        /// The request type selects the GetDevices overload that takes
        /// GetDevicesWithSpecificColumnsRequest. With view id 1 and a default request, the test
        /// expects 400.
        /// </summary>
        [NUnit.Framework.Test]
        public void GetDevicesByViewIdCertainColumns_OnInvalidRequest()
        {
            // Arrange
            GetDevicesWithSpecificColumnsRequest request = new GetDevicesWithSpecificColumnsRequest();
            DevicePage expectedResult = new DevicePage { Rows = null, TotalNumber = 10};


            // Act
            IActionResult result = _controller.GetDevices(1, request).Result;
            ClassicAssert.NotNull(result);

            BadRequestObjectResult statusCodeResult = result as BadRequestObjectResult;
            ClassicAssert.NotNull(statusCodeResult);
            ClassicAssert.AreEqual(statusCodeResult.StatusCode.Value, StatusCodes.Status400BadRequest);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Builds a DeviceProperties with all eight sections filled from the helpers below. Only
        /// BaseInfo depends on the argument.
        /// </summary>
        private DeviceProperties GetDeviceProperties(string deviceId)
        {
            DeviceProperties deviceProperties = new DeviceProperties
                                                {
                                                    BaseInfo         = GetBaseInfo(deviceId),
                                                    Capability       = GetDeviceCapabilities(),
                                                    ConnectionParams = GetDeviceConnectionParams(),
                                                    Firmware         = GetDeviceFirmware(),
                                                    MediaInputs      = GetDeviceMediaInputs(),
                                                    Memory           = GetDeviceMemory(),
                                                    Tags             = GetTags(),
                                                    Units            = GetOptionUnits()
                                                };
            return deviceProperties;
        }

        /// <summary>
        /// Checks each section through its matching overload and stops at the first failing
        /// assertion. Units, Tags and MediaInputs are compared by count only; Memory, Firmware,
        /// Capability, ConnectionParams and BaseInfo are compared field by field.
        /// </summary>
        private void Validate(DeviceProperties expectedDeviceProperties, DeviceProperties actualDeviceProperties)
        {
            this.Validate(expectedDeviceProperties.Units, actualDeviceProperties.Units);
            // ToList yields List<string>, which binds to the IEnumerable<string> overload because
            // the generic overload's struct constraint excludes string. A null Tags on either side
            // makes ToList throw ArgumentNullException.
            this.Validate(expectedDeviceProperties.Tags.ToList(), actualDeviceProperties.Tags.ToList());
            this.Validate(expectedDeviceProperties.Memory, actualDeviceProperties.Memory);
            this.Validate(expectedDeviceProperties.MediaInputs, actualDeviceProperties.MediaInputs);
            this.Validate(expectedDeviceProperties.Firmware, actualDeviceProperties.Firmware);
            this.Validate(expectedDeviceProperties.Capability, actualDeviceProperties.Capability);
            this.Validate(expectedDeviceProperties.ConnectionParams, actualDeviceProperties.ConnectionParams);
            this.Validate(expectedDeviceProperties.BaseInfo, actualDeviceProperties.BaseInfo);
        }

        /// <summary>
        /// Builds two units sharing a category but with different names. Only the count of 2 is
        /// compared later, so the names are not checked.
        /// </summary>
        private List<DeviceOptionUnit> GetOptionUnits()
        {
            List<DeviceOptionUnit> units = new List<DeviceOptionUnit>();

            DeviceOptionUnit firstUnit = new DeviceOptionUnit
                                         {
                                             Category = "Cassette 1",
                                             Name     = "TK-404"
                                         };

            DeviceOptionUnit secondUnit = new DeviceOptionUnit
                                          {
                                              Category = "Cassette 1",
                                              Name     = "TK-405"
                                          };

            units.Add(firstUnit);
            units.Add(secondUnit);

            return units;
        }

        /// <summary>
        /// Compares counts only. A null collection on either side makes Count() throw
        /// ArgumentNullException rather than fail an assertion.
        /// </summary>
        private void Validate(IEnumerable<DeviceOptionUnit> expectedUnits, IEnumerable<DeviceOptionUnit> actualUnits)
        {
            ClassicAssert.AreEqual(expectedUnits.Count(), actualUnits.Count());
        }

        /// <summary>
        /// Returns two tags, so the tag check in Validate(DeviceProperties) expects exactly 2
        /// entries.
        /// </summary>
        private IEnumerable<string> GetTags()
        {
            return new List<string> { "tag1", "tag2" };
        }

        /// <summary>
        /// Compares counts only: two payloads with different tags but the same number of tags pass.
        /// </summary>
        private void Validate(IEnumerable<string> expectedTags, IEnumerable<string> actualTags)
        {
            ClassicAssert.AreEqual(expectedTags.Count(), actualTags.Count());
        }

        /// <summary>
        /// Each numeric field gets a different value (111, 222, 333, 555, 777), so a field swapped
        /// with another fails its comparison. RamDisk is null, so the check also confirms null
        /// comes back as null.
        /// </summary>
        private DeviceMemory GetDeviceMemory()
        {
            DeviceMemory deviceMemory = new DeviceMemory
                                        {
                                            HddssdFreeSpace       = 111,
                                            MemoryCardFreeSpace   = 222,
                                            OperationRomCapacity  = 333,
                                            RamDisk               = null,
                                            RamDiskCapacity       = 555,
                                            TotalMemory           = 777
                                        };
            return deviceMemory;
        }

        /// <summary>
        /// All six memory fields are compared, including the null RamDisk.
        /// </summary>
        private void Validate(DeviceMemory expectedDeviceMemory, DeviceMemory actualDeviceMemory)
        {
            ClassicAssert.AreEqual(expectedDeviceMemory.HddssdFreeSpace, actualDeviceMemory.HddssdFreeSpace);
            ClassicAssert.AreEqual(expectedDeviceMemory.MemoryCardFreeSpace, actualDeviceMemory.MemoryCardFreeSpace);
            ClassicAssert.AreEqual(expectedDeviceMemory.OperationRomCapacity, actualDeviceMemory.OperationRomCapacity);
            ClassicAssert.AreEqual(expectedDeviceMemory.RamDisk, actualDeviceMemory.RamDisk);
            ClassicAssert.AreEqual(expectedDeviceMemory.RamDiskCapacity, actualDeviceMemory.RamDiskCapacity);
            ClassicAssert.AreEqual(expectedDeviceMemory.TotalMemory, actualDeviceMemory.TotalMemory);
        }

        /// <summary>
        /// Builds one media input, and only the resulting count of 1 is checked.
        /// </summary>
        private List<DeviceMediaInput> GetDeviceMediaInputs()
        {
            List<DeviceMediaInput> mediaInputs = new List<DeviceMediaInput>();
            DeviceMediaInput input = new DeviceMediaInput
                                     {
                                         MediaCapacity = 111,
                                         MediaLevel    = 33,
                                         MediaSize     = "A4",
                                         MediaType     = "A4-Tray"
                                     };
            mediaInputs.Add(input);

            return mediaInputs;
        }

        /// <summary>
        /// Compares counts only; media capacity, level, size and type are not checked.
        /// </summary>
        private void Validate
        (
            IEnumerable<DeviceMediaInput> expectedDeviceMediaInput,
            IEnumerable<DeviceMediaInput> actualDeviceMediaInput
        )
        {
            ClassicAssert.AreEqual(expectedDeviceMediaInput.Count(), actualDeviceMediaInput.Count());
        }

        /// <summary>
        /// Each field holds a string equal to its own name, so any two fields swapped in the
        /// payload differ and fail.
        /// </summary>
        private DeviceFirmware GetDeviceFirmware()
        {
            DeviceFirmware firmware = new DeviceFirmware
                                      {
                                          BrowserFirmware  = "BrowserFirmware",
                                          EngineFirmware   = "EngineFirmware",
                                          FaxFirmwarePort1 = "FaxFirmwarePort1",
                                          EnhancementPackage  = "EnhancementPackage",
                                          FaxFirmwarePort2    = "FaxFirmwarePort2",
                                          HyPasFirmware    = "HyPasFirmware",
                                          NicFirmware      = "NicFirmware",
                                          PanelFirmware    = "PanelFirmware",
                                          ScannerFirmware  = "ScannerFirmware",
                                          SystemFirmware   = "SystemFirmware"
                                      };
            return firmware;
        }

        /// <summary>
        /// Compares all ten firmware fields set by the builder.
        /// </summary>
        private void Validate(DeviceFirmware expectedDeviceFirmware, DeviceFirmware actualDeviceFirmware)
        {
            ClassicAssert.AreEqual(expectedDeviceFirmware.HyPasFirmware, actualDeviceFirmware.HyPasFirmware);
            ClassicAssert.AreEqual(expectedDeviceFirmware.NicFirmware, actualDeviceFirmware.NicFirmware);
            ClassicAssert.AreEqual(expectedDeviceFirmware.PanelFirmware, actualDeviceFirmware.PanelFirmware);
            ClassicAssert.AreEqual(expectedDeviceFirmware.ScannerFirmware, actualDeviceFirmware.ScannerFirmware);
            ClassicAssert.AreEqual(expectedDeviceFirmware.SystemFirmware, actualDeviceFirmware.SystemFirmware);
            ClassicAssert.AreEqual(expectedDeviceFirmware.BrowserFirmware, actualDeviceFirmware.BrowserFirmware);
            ClassicAssert.AreEqual(expectedDeviceFirmware.EngineFirmware, actualDeviceFirmware.EngineFirmware);
            ClassicAssert.AreEqual(expectedDeviceFirmware.EnhancementPackage, actualDeviceFirmware.EnhancementPackage);
            ClassicAssert.AreEqual(expectedDeviceFirmware.FaxFirmwarePort1, actualDeviceFirmware.FaxFirmwarePort1);
            ClassicAssert.AreEqual(expectedDeviceFirmware.FaxFirmwarePort2, actualDeviceFirmware.FaxFirmwarePort2);
        }

        /// <summary>
        /// All thirteen flags are true except IsSupportUserList. An all-true payload would fail
        /// that comparison, so that flag shows the values are carried through rather than
        /// defaulted.
        /// </summary>
        private DeviceCapability GetDeviceCapabilities()
        {
            DeviceCapability capabilities = new DeviceCapability
                                                {
                                                    IsColor            = true,
                                                    IsSupportAddressBook = true,
                                                    IsSupportDocumentBox = true,
                                                    IsSupportDuplex      = true,
                                                    IsSupportFax         = true,
                                                    IsSupportHddSsd      = true,
                                                    IsSupportJobLog      = true,
                                                    IsSupportPunch       = true,
                                                    IsSupportScanner     = true,
                                                    IsSupportStaple      = true,
                                                    IsSupportUserList    = false,
                                                    IsSslEnabled         = true,
                                                    IsSslSupported       = true
                                                };
            return capabilities;
        }

        /// <summary>
        /// Compares all thirteen capability flags, one by one.
        /// </summary>
        private void Validate(DeviceCapability expectedDeviceCapability, DeviceCapability actualDeviceCapability)
        {
            ClassicAssert.AreEqual(expectedDeviceCapability.IsSupportDuplex, actualDeviceCapability.IsSupportDuplex);
            ClassicAssert.AreEqual(expectedDeviceCapability.IsSupportDocumentBox, actualDeviceCapability.IsSupportDocumentBox);
            ClassicAssert.AreEqual(expectedDeviceCapability.IsColor, actualDeviceCapability.IsColor);
            ClassicAssert.AreEqual(expectedDeviceCapability.IsSupportAddressBook, actualDeviceCapability.IsSupportAddressBook);
            ClassicAssert.AreEqual(expectedDeviceCapability.IsSupportFax, actualDeviceCapability.IsSupportFax);
            ClassicAssert.AreEqual(expectedDeviceCapability.IsSupportHddSsd, actualDeviceCapability.IsSupportHddSsd);
            ClassicAssert.AreEqual(expectedDeviceCapability.IsSupportJobLog, actualDeviceCapability.IsSupportJobLog);
            ClassicAssert.AreEqual(expectedDeviceCapability.IsSupportPunch, actualDeviceCapability.IsSupportPunch);
            ClassicAssert.AreEqual(expectedDeviceCapability.IsSupportScanner, actualDeviceCapability.IsSupportScanner);
            ClassicAssert.AreEqual(expectedDeviceCapability.IsSupportStaple, actualDeviceCapability.IsSupportStaple);
            ClassicAssert.AreEqual(expectedDeviceCapability.IsSupportUserList, actualDeviceCapability.IsSupportUserList);
            ClassicAssert.AreEqual(expectedDeviceCapability.IsSslEnabled, actualDeviceCapability.IsSslEnabled);
            ClassicAssert.AreEqual(expectedDeviceCapability.IsSslSupported, actualDeviceCapability.IsSslSupported);
        }

        /// <summary>
        /// Sets five fields: two passwords, a user name, the TCP port and the SNMP timeout. The
        /// remaining fields keep their defaults.
        /// </summary>
        private DeviceConnectionParams GetDeviceConnectionParams()
        {
            DeviceConnectionParams connectionParams = new DeviceConnectionParams
                                                      {
                                                          CommandCenterPassword = "admin00",
                                                          LoginPassword         = "Admin",
                                                          LoginUserName         = "Admin",
                                                          TcpPort               = 161,
                                                          SnmpTimeout           = 5
                                                      };
            return connectionParams;
        }

        /// <summary>
        /// Compares fourteen fields, including the SNMP community, retry and v3 fields the builder
        /// never sets, so those must match their defaults on both sides.
        /// </summary>
        private void Validate(DeviceConnectionParams expectedConnectionParams, DeviceConnectionParams actualConnectionParams)
        {
            ClassicAssert.AreEqual(expectedConnectionParams.CommandCenterPassword, actualConnectionParams.CommandCenterPassword);
            ClassicAssert.AreEqual(expectedConnectionParams.LoginPassword, actualConnectionParams.LoginPassword);
            ClassicAssert.AreEqual(expectedConnectionParams.ReadCommunity, actualConnectionParams.ReadCommunity);
            ClassicAssert.AreEqual(expectedConnectionParams.SnmpRetries, actualConnectionParams.SnmpRetries);
            ClassicAssert.AreEqual(expectedConnectionParams.SnmpTimeout, actualConnectionParams.SnmpTimeout);
            ClassicAssert.AreEqual(expectedConnectionParams.SnmpV3Authentycation, actualConnectionParams.SnmpV3Authentycation);
            ClassicAssert.AreEqual(expectedConnectionParams.SnmpV3AuthentycationMethod, actualConnectionParams.SnmpV3AuthentycationMethod);
            ClassicAssert.AreEqual(expectedConnectionParams.SnmpV3EncryptionType, actualConnectionParams.SnmpV3EncryptionType);
            ClassicAssert.AreEqual(expectedConnectionParams.SnmpV3IsEncryption, actualConnectionParams.SnmpV3IsEncryption);
            ClassicAssert.AreEqual(expectedConnectionParams.SnmpV3Password, actualConnectionParams.SnmpV3Password);
            ClassicAssert.AreEqual(expectedConnectionParams.SnmpV3UserName, actualConnectionParams.SnmpV3UserName);
            ClassicAssert.AreEqual(expectedConnectionParams.TcpPort, actualConnectionParams.TcpPort);
            ClassicAssert.AreEqual(expectedConnectionParams.LoginUserName, actualConnectionParams.LoginUserName);
            ClassicAssert.AreEqual(expectedConnectionParams.WriteCommunity, actualConnectionParams.WriteCommunity);
        }

        /// <summary>
        /// DeviceId echoes the argument, while asset number and serial number are fixed strings.
        /// </summary>
        private DeviceBaseInfo GetBaseInfo(string deviceId)
        {
            DeviceBaseInfo baseInfo = new DeviceBaseInfo
                                      {
                                          AssetNumber  = "AssetNumber",
                                          DeviceId     = deviceId,
                                          SerialNumber = "PD_KYSerial"
                                      };
            return baseInfo;
        }

        /// <summary>
        /// Compares the three base-info fields the builder sets.
        /// </summary>
        private void Validate(DeviceBaseInfo expectedBaseInfo, DeviceBaseInfo actualBaseInfo)
        {
            ClassicAssert.AreEqual(expectedBaseInfo.AssetNumber, actualBaseInfo.AssetNumber);
            ClassicAssert.AreEqual(expectedBaseInfo.DeviceId, actualBaseInfo.DeviceId);
            ClassicAssert.AreEqual(expectedBaseInfo.SerialNumber, actualBaseInfo.SerialNumber);
        }

        /// <summary>
        /// Compares only the three counters GetDeviceCounters sets; any other counter fields are
        /// ignored.
        /// </summary>
        private void Validate(DeviceCounters expectedCounters, DeviceCounters actualCounters)
        {
            ClassicAssert.AreEqual(expectedCounters.A3BlackAndWhite, actualCounters.A3BlackAndWhite);
            ClassicAssert.AreEqual(expectedCounters.A3FullColorLow, actualCounters.A3FullColorLow);
            ClassicAssert.AreEqual(expectedCounters.A4FullColor, actualCounters.A4FullColor);
        }

        /// <summary>
        /// The fixed values 33, 55 and 66 give each compared counter a distinct number, so two
        /// swapped counters fail.
        /// </summary>
        private DeviceCounters GetDeviceCounters()
        {
            return new DeviceCounters
                   {
                       A3BlackAndWhite = 33,
                       A3FullColorLow  = 55,
                       A4FullColor     = 66
                   };
        }

        /// <summary>
        /// Asserts equal counts, then compares the four colours of the first elements only. If
        /// either first element is null, the field checks are skipped.
        /// </summary>
        private void Validate(IEnumerable<Toners> expectedCounters, IEnumerable<Toners> actualCounters)
        {
            ClassicAssert.AreEqual(expectedCounters.Count(), actualCounters.Count());

            Toners expected = expectedCounters.FirstOrDefault();
            Toners actual   = actualCounters.FirstOrDefault();

            if (expected != null && actual != null)
            {
                ClassicAssert.AreEqual(actual.Black, expected.Black);
                ClassicAssert.AreEqual(actual.Cyan, expected.Cyan);
                ClassicAssert.AreEqual(actual.Magenta, expected.Magenta);
                ClassicAssert.AreEqual(actual.Yellow, expected.Yellow);
            }
        }

        /// <summary>
        /// Compares two application lists position by position, so the same items in a different
        /// order fail. Each pair goes through the bool overload inside IsTrue, so a failure does
        /// not say which field differed.
        /// </summary>
        private void Validate(IEnumerable<HyPASApplication> expectedCollection, IEnumerable<HyPASApplication> actualCollection)
        {
            ClassicAssert.AreEqual(expectedCollection.Count(), actualCollection.Count());

            for (int i = 0; i < expectedCollection.Count(); i++)
            {
                HyPASApplication expected = expectedCollection.ElementAt(i);
                HyPASApplication actual = actualCollection.ElementAt(i);

                ClassicAssert.IsTrue(Validate(expected, actual));
            }
        }

        /// <summary>
        /// Name is compared ordinally, so case differences count. The &amp;&amp; chain stops at the
        /// first mismatch, and Category goes through whichever Validate overload its type selects.
        /// </summary>
        private bool Validate(HyPASApplication expected, HyPASApplication actual)
        {
            return string.CompareOrdinal(expected.Name, actual.Name) == 0 &&
                   expected.Status == actual.Status &&
                   Validate(expected.Category, actual.Category) &&
                   expected.LicenseType == actual.LicenseType &&
                   expected.LicenseDate == actual.LicenseDate &&
                   expected.Type == actual.Type;
        }

        /// <summary>
        /// Checks equal counts, then each certificate pair in order. A field mismatch surfaces only
        /// as a failed IsTrue.
        /// </summary>
        private void Validate(IEnumerable<DeviceCertificate> expectedCertificates, IEnumerable<DeviceCertificate> actualCertificates)
        {
            ClassicAssert.AreEqual(expectedCertificates.Count(), actualCertificates.Count());

            for (int i = 0; i < expectedCertificates.Count(); i++)
            {
                DeviceCertificate expected = expectedCertificates.ElementAt(i);
                DeviceCertificate actual = actualCertificates.ElementAt(i);

                ClassicAssert.IsTrue(Validate(expected, actual));
            }
        }

        /// <summary>
        /// AssignedProtocols goes through the generic Validate&lt;T&gt;, since the protocol enum is
        /// a value type that meets its struct constraint. The other fields use ==, so Expiration
        /// must match to the tick.
        /// </summary>
        private bool Validate(DeviceCertificate expected, DeviceCertificate actual)
        {
            return expected.CertificateNumber == actual.CertificateNumber &&
                   expected.Status == actual.Status &&
                   Validate(expected.AssignedProtocols, actual.AssignedProtocols) &&
                   expected.Subject == actual.Subject &&
                   expected.Expiration == actual.Expiration;
        }

        /// <summary>
        /// Same order-sensitive, element-by-element pattern as the application and certificate
        /// overloads.
        /// </summary>
        private void Validate(IEnumerable<OptionalFunction> expectedCollection, IEnumerable<OptionalFunction> actualCollection)
        {
            ClassicAssert.AreEqual(expectedCollection.Count(), actualCollection.Count());

            for (int i = 0; i < expectedCollection.Count(); i++)
            {
                OptionalFunction expected = expectedCollection.ElementAt(i);
                OptionalFunction actual   = actualCollection.ElementAt(i);

                ClassicAssert.IsTrue(Validate(expected, actual));
            }
        }

        /// <summary>
        /// Compares type, status, license type, remaining counts and expiration date. The
        /// &amp;&amp; chain returns false at the first mismatch.
        /// </summary>
        private bool Validate(OptionalFunction expected, OptionalFunction actual)
        {
            return expected.Type == actual.Type &&
                   expected.Status == actual.Status &&
                   expected.LicenseType == actual.LicenseType &&
                   expected.RemainingCounts == actual.RemainingCounts &&
                   expected.ExpirationDate == actual.ExpirationDate;
        }

        /// <summary>
        /// Returns true when both sequences are null and false when exactly one is, leaving the
        /// caller's IsTrue to fail. Length or element mismatches fail via assertions inside this
        /// method, so it never returns false for them. Example: expected [IEEE802_1x, IPsec]
        /// against actual [IPsec, IEEE802_1x] fails at index 0.
        /// </summary>
        private bool Validate<T>(IEnumerable<T> expected, IEnumerable<T> actual) where T : struct
        {
            if (expected == null && actual == null)
            {
                return true;
            }

            if (expected == null || actual == null)
            {
                return false;
            }

            // Each sequence is materialised once, so the length check and the indexed loop do not
            // enumerate the sources again.
            T[] expectedArray = expected.ToArray();
            T[] actualArray = actual.ToArray();

            ClassicAssert.AreEqual(expectedArray.Length, actualArray.Length);

            for (int i = 0; i < expectedArray.Length; i++)
            {
                ClassicAssert.AreEqual(expectedArray[i], actualArray[i]);
            }

            return true;
        }

        #endregion
    }
}
#pragma warning restore UT0002
