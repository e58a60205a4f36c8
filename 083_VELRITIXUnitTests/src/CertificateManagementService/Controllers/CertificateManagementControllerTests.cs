/*
 * Unit tests for CertificateManagementController, covering its five endpoints: import, delete,
 * assign protocols, view certificate and upload import configuration. Each test gets a new
 * controller from SetUp. The controller's constructor takes only a request container and a logger,
 * so the two service mocks reach it through the GetLazy setups on a mocked static IoC container.
 * For each endpoint the tests check four things: a null or empty input gives 400, a valid input
 * gives 200, the service is called exactly once, and the captured arguments and the returned value
 * pass through unchanged.
 */
using VELRITIX.Service.CertificateManagement.Controllers;
using VELRITIX.Service.CertificateManagement.Services.Abstract;
using VELRITIX.Worker.CertificateManagement.Services.Abstract;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using Moq;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELRITIX.UnitTests.CertificateManagementService.Controllers
{
    /// <summary>
    /// NUnit runs SetUp before every test, so mock setups, callbacks and Verify counts never carry
    /// over from one test to the next.
    /// </summary>
    [TestFixture]
    public class CertificateManagementControllerTests
    {
        /// <summary>
        /// The IoC Lazy factory reads this field when its value is first needed, so the current
        /// test's mock is the one the controller uses. It carries the import, delete, assign and
        /// view-content calls.
        /// </summary>
        private Mock<ICertificateManagementService> _managementServiceMock;
        /// <summary>
        /// Only the configuration upload tests use this mock, through
        /// UploadCertificateConfiguration.
        /// </summary>
        private Mock<ICertificateLocationService> _locationServiceMock;
        private CertificateManagementController _controller;
        private MockControllerContext _mockContextService;

        [SetUp]
        public void SetUp()
        {
            // Both mocks are loose, so a member with no setup returns a default value instead of
            // throwing. This lets the plain 200 tests run without setting up any return value.
            _managementServiceMock = new Mock<ICertificateManagementService>();
            _locationServiceMock = new Mock<ICertificateLocationService>();

            // The container is installed globally before its setups are added. This still works
            // because CreateIoC receives the same mock instance that is configured below, and Moq
            // applies setups made after the object was handed out.
            var ioc = new Mock<IDependencyInjection>();
            IoC.CreateIoC(ioc.Object);

            // The Lazy closes over the field rather than the current mock instance, and caches the
            // first value it resolves. Without this setup, GetLazy on the loose container mock
            // would return a default, and the controller could not reach the service.
            ioc.Setup(o => o.GetLazy<ICertificateManagementService>())
                   .Returns(new System.Lazy<ICertificateManagementService>(() => _managementServiceMock.Object));
            ioc.Setup(o => o.GetLazy<ICertificateLocationService>())
                .Returns(new System.Lazy<ICertificateLocationService>(() => _locationServiceMock.Object));

            // The request container and logger are bare mocks with no setups. None of the
            // assertions below depend on either of them.
            var requestContainerMock = new Mock<IRequestContainer>();
            var loggerMock = new Mock<ILogger<CertificateManagementController>>();

            _controller = new CertificateManagementController(requestContainerMock.Object, loggerMock.Object);

            // The context wrapper is created only after the controller exists, because it takes
            // the controller as its argument.
            _mockContextService = new MockControllerContext(_controller);
        }

        /// <summary>
        /// TestCase(null) passes a null request as the single argument. The test expects the
        /// controller to reject it before any service call, with a BadRequestObjectResult.
        /// </summary>
        [TestCase(null)]
        public void ImportCertificate_RequestIsNull_BadRequestResult(ImportCertificateRequest importRequest)
        {
            //arrange
            var deviceId = "deviceId";

            //act
            var result = _controller.ImportCertificate(deviceId, importRequest).Result;

            //assert
            ClassicAssert.NotNull(result);
            // The type check comes first, so that a wrong result type fails here with a clear
            // message. Otherwise the cast below would yield null, and reading StatusCode would
            // throw NullReferenceException.
            ClassicAssert.IsTrue(result is BadRequestObjectResult);

            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        [Test]
        public void ImportCertificate_ValidRequest_OkResult()
        {
            //arrange
            var deviceId = "deviceId";
            // A default-constructed request is enough to count as valid. So the import endpoint
            // only checks for null, not the request's contents.
            var importRequest = new ImportCertificateRequest();

            //act
            var result = _controller.ImportCertificate(deviceId, importRequest).Result;

            //assert
            ClassicAssert.NotNull(result);
            // ObjectResult is checked instead of OkObjectResult, so this test only fixes the
            // status code at 200. The exact result type is checked in the task id test.
            ClassicAssert.IsTrue(result is ObjectResult);

            ClassicAssert.AreEqual(200, (result as ObjectResult).StatusCode);
        }

        [Test]
        public void ImportCertificate_ValidRequest_ServiceMethodIsCalled()
        {
            //arrange
            var deviceId = "deviceId";
            // The Verify below uses IsNotNull matchers for the device id and request. A call that
            // passed either one as null would not count toward Times.Once.
            var importRequest = new ImportCertificateRequest();
            
            //act
            var result = _controller.ImportCertificate(deviceId, importRequest).Result;

            //assert
            _managementServiceMock.Verify(s => s.CreateImportTask(It.IsNotNull<string>(), It.IsNotNull<ImportCertificateRequest>(), It.IsAny<string>()), Times.Once);
        }

        [Test]
        public void ImportCertificate_ValidRequest_ServiceMethodIsCalledWithCorrectArguments()
        {
            //arrange
            var deviceIdArg = "deviceId";
            var importRequestArg = new ImportCertificateRequest();
            // Any distinctive int works here. The test only checks that the arguments reach the
            // service, and this value just gives the setup something to return.
            var taskIdResult = 27;

            // These start as values that differ from the arguments. If the callback never fires,
            // because the setup's IsNotNull matchers did not match, both asserts fail instead of
            // passing by chance.
            string deviceId = string.Empty;
            ImportCertificateRequest importRequest = null;

            // The callback records the first two arguments and ignores the third, which IsAny
            // accepts even when it is null. ReturnsAsync wraps 27 in a completed Task, so the
            // controller's await resumes straight away.
            _managementServiceMock.Setup(s => s.CreateImportTask(It.IsNotNull<string>(), It.IsNotNull<ImportCertificateRequest>(), It.IsAny<string>())).Callback<string, ImportCertificateRequest, string>((a, b, c) => { deviceId = a; importRequest = b; }).ReturnsAsync(taskIdResult);

            //act
            var result = _controller.ImportCertificate(deviceIdArg, importRequestArg).Result;

            //assert
            ClassicAssert.AreEqual(deviceIdArg, deviceId);
            // This compares the captured request with the exact object passed to the controller.
            // It would fail if the controller handed a new or rebuilt request to the service.
            ClassicAssert.AreEqual(importRequestArg, importRequest);
        }

        [Test]
        public void ImportCertificate_ValidRequest_CorrectTaskIdIsReturned()
        {
            //arrange
            var deviceId = "deviceId";
            var importRequest = new ImportCertificateRequest();
            var taskIdResult = 27;

            // The service returns task id 27. The assert expects the controller to put that int
            // into OkObjectResult.Value unchanged, with no wrapping object.
            _managementServiceMock.Setup(s => s.CreateImportTask(It.IsNotNull<string>(), It.IsNotNull<ImportCertificateRequest>(), It.IsAny<string>())).ReturnsAsync(taskIdResult);

            //act
            var result = _controller.ImportCertificate(deviceId, importRequest).Result;

            //assert
            ClassicAssert.NotNull(result);
            // The cast below relies on this check having passed. A different ObjectResult type
            // would make the cast yield null.
            ClassicAssert.IsTrue(result is OkObjectResult);

            ClassicAssert.AreEqual(taskIdResult, (result as OkObjectResult).Value);
        }

        /// <summary>
        /// This is the null case for delete, which behaves like the import case.
        /// </summary>
        [TestCase(null)]
        public void DeleteCertificates_RequestIsNull_BadRequestResult(DeleteCertificateIdentityRequest deleteRequest)
        {
            //arrange
            var deviceId = "deviceId";

            //act
            var result = _controller.DeleteCertificates(deviceId, deleteRequest).Result;

            //assert
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is BadRequestObjectResult);

            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        [Test]
        public void DeleteCertificates_RequestWithoutCertificates_BadRequestResult()
        {
            //arrange
            var deviceId = "deviceId";
            // Certificates is left unset here. Unlike import, the delete endpoint validates the
            // contents of the request as well as its presence, and still returns 400.
            var deleteRequest = new DeleteCertificateIdentityRequest();

            //act
            var result = _controller.DeleteCertificates(deviceId, deleteRequest).Result;

            //assert
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is BadRequestObjectResult);

            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        [Test]
        public void DeleteCertificates_ValidRequest_OkResult()
        {
            //arrange
            var deviceId = "deviceId";
            // The helper's one identifier is what turns the bare request of the previous test into
            // a valid one.
            var deleteRequest = this.GetValidDeleteCertificateIdentityRequest();

            //act
            var result = _controller.DeleteCertificates(deviceId, deleteRequest).Result;

            //assert
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is ObjectResult);

            ClassicAssert.AreEqual(200, (result as ObjectResult).StatusCode);
        }

        [Test]
        public void DeleteCertificates_ValidRequest_ServiceMethodIsCalled()
        {
            //arrange
            var deviceId = "deviceId";
            // The helper request passes validation, so the controller goes on to CreateDeleteTask.
            // The loose mock returns its default value.
            var deleteRequest = this.GetValidDeleteCertificateIdentityRequest();

            //act
            var result = _controller.DeleteCertificates(deviceId, deleteRequest).Result;

            //assert
            _managementServiceMock.Verify(s => s.CreateDeleteTask(It.IsNotNull<string>(), It.IsNotNull<DeleteCertificateIdentityRequest>(), It.IsAny<string>()), Times.Once);
        }

        [Test]
        public void DeleteCertificates_ValidRequest_ServiceMethodIsCalledWithCorrectArguments()
        {
            //arrange
            var deviceIdArg = "deviceId";
            // A new request comes from the helper on every call. The equality check at the end
            // therefore compares against this specific instance.
            var deleteRequestArg = this.GetValidDeleteCertificateIdentityRequest();
            var taskIdResult = 27;

            string deviceId = string.Empty;
            DeleteCertificateIdentityRequest deleteRequest = null;

            // This has the same capture pattern as the import test: device id and request are
            // recorded, and the third argument is ignored.
            _managementServiceMock.Setup(s => s.CreateDeleteTask(It.IsNotNull<string>(), It.IsNotNull<DeleteCertificateIdentityRequest>(), It.IsAny<string>())).Callback<string, DeleteCertificateIdentityRequest, string>((a, b, c) => { deviceId = a; deleteRequest = b; }).ReturnsAsync(taskIdResult);

            //act
            var result = _controller.DeleteCertificates(deviceIdArg, deleteRequestArg).Result;

            //assert
            ClassicAssert.AreEqual(deviceIdArg, deviceId);
            ClassicAssert.AreEqual(deleteRequestArg, deleteRequest);
        }

        [Test]
        public void DeleteCertificates_ValidRequest_CorrectTaskIdIsReturned()
        {
            //arrange
            var deviceId = "deviceId";
            var deleteRequest = this.GetValidDeleteCertificateIdentityRequest();
            var taskIdResult = 27;

            // The delete task id must be passed back as the OkObjectResult value, just as the
            // import task id is.
            _managementServiceMock.Setup(s => s.CreateDeleteTask(It.IsNotNull<string>(), It.IsNotNull<DeleteCertificateIdentityRequest>(), It.IsAny<string>())).ReturnsAsync(taskIdResult);

            //act
            var result = _controller.DeleteCertificates(deviceId, deleteRequest).Result;

            //assert
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is OkObjectResult);

            ClassicAssert.AreEqual(taskIdResult, (result as OkObjectResult).Value);
        }

        /// <summary>
        /// Builds the smallest delete request that passes validation: a HashSet with one default
        /// CertificateIdentifier. Because the identifier's fields are all left unset, the tests
        /// show that the endpoint counts identifiers without checking what is inside them.
        /// </summary>
        private DeleteCertificateIdentityRequest GetValidDeleteCertificateIdentityRequest()
        {
            return new DeleteCertificateIdentityRequest
            {
                Certificates = new HashSet<CertificateIdentifier>
                {
                    new CertificateIdentifier
                    {
                    }
                }
            };
        }

        /// <summary>
        /// This is the null request case for the assign protocols endpoint.
        /// </summary>
        [TestCase(null)]
        public void AssignProtocols_RequestIsNull_BadRequestResult(AssignProtocolsRequest assignRequest)
        {
            //arrange
            var deviceId = "deviceId";

            //act
            var result = _controller.AssignProtocols(deviceId, assignRequest).Result;

            //assert
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is BadRequestObjectResult);

            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        [Test]
        public void AssignProtocols_ValidRequest_OkResult()
        {
            //arrange
            var deviceId = "deviceId";
            // An empty AssignProtocolsRequest counts as valid, so this endpoint only checks for
            // null, as import does.
            var assignRequest = new AssignProtocolsRequest();

            //act
            var result = _controller.AssignProtocols(deviceId, assignRequest).Result;

            //assert
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is ObjectResult);

            ClassicAssert.AreEqual(200, (result as ObjectResult).StatusCode);
        }

        [Test]
        public void AssignProtocols_ValidRequest_ServiceMethodIsCalled()
        {
            //arrange
            var deviceId = "deviceId";
            // The Verify expects exactly one CreateAssignTask call with a non-null device id and
            // request.
            var assignRequest = new AssignProtocolsRequest();

            //act
            var result = _controller.AssignProtocols(deviceId, assignRequest).Result;

            //assert
            _managementServiceMock.Verify(s => s.CreateAssignTask(It.IsNotNull<string>(), It.IsNotNull<AssignProtocolsRequest>(), It.IsAny<string>()), Times.Once);
        }

        [Test]
        public void AssignProtocols_ValidRequest_ServiceMethodIsCalledWithCorrectArguments()
        {
            //arrange
            var deviceIdArg = "deviceId";
            var assignRequestArg = new AssignProtocolsRequest();
            var taskIdResult = 27;

            string deviceId = string.Empty;
            AssignProtocolsRequest assignRequest = null;

            // The callback captures the device id and request for the comparisons below, and the
            // setup returns task id 27.
            _managementServiceMock.Setup(s => s.CreateAssignTask(It.IsNotNull<string>(), It.IsNotNull<AssignProtocolsRequest>(), It.IsAny<string>())).Callback<string, AssignProtocolsRequest, string>((a, b, c) => { deviceId = a; assignRequest = b; }).ReturnsAsync(taskIdResult);

            //act
            var result = _controller.AssignProtocols(deviceIdArg, assignRequestArg).Result;

            //assert
            ClassicAssert.AreEqual(deviceIdArg, deviceId);
            ClassicAssert.AreEqual(assignRequestArg, assignRequest);
        }

        [Test]
        public void AssignProtocols_ValidRequest_CorrectTaskIdIsReturned()
        {
            //arrange
            var deviceId = "deviceId";
            var assignRequest = new AssignProtocolsRequest();
            var taskIdResult = 27;

            // The assign task id must come back unchanged as the OkObjectResult value.
            _managementServiceMock.Setup(s => s.CreateAssignTask(It.IsNotNull<string>(), It.IsNotNull<AssignProtocolsRequest>(), It.IsAny<string>())).ReturnsAsync(taskIdResult);

            //act
            var result = _controller.AssignProtocols(deviceId, assignRequest).Result;

            //assert
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is OkObjectResult);

            ClassicAssert.AreEqual(taskIdResult, (result as OkObjectResult).Value);
        }

        /// <summary>
        /// Null, empty and whitespace-only certificate numbers must all give 400. So the check is
        /// stricter than a null test and rejects a string like "   ".
        /// </summary>
        [TestCase(null)]
        [TestCase("")]
        [TestCase("   ")]
        public void ViewCertificate_CertificateNumberIsEmpty_BadRequestResult(string certificateNumber)
        {
            //arrange
            var deviceId = "deviceId";

            //act
            var result = _controller.ViewCertificate(certificateNumber, deviceId).Result;

            //assert
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is BadRequestObjectResult);

            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        [Test]
        public void ViewCertificate_ValidRequest_ServiceMethodIsCalled()
        {
            //arrange
            var deviceId = "deviceId";
            // This is a non-blank certificate number. The loose mock has no setup for
            // GetCertificateContent, so it returns a default here.
            var certificateNumber = "27";

            //act
            var result = _controller.ViewCertificate(certificateNumber, deviceId).Result;

            //assert
            _managementServiceMock.Verify(s => s.GetCertificateContent(It.IsNotNull<string>(), It.IsNotNull<string>()), Times.Once);
        }

        [Test]
        public void ViewCertificate_ValidRequest_ServiceMethodIsCalledWithCorrectArguments()
        {
            //arrange
            var deviceIdArg = "deviceId";
            // Note the order of the arguments. ViewCertificate takes the certificate number first
            // and the device id second, but GetCertificateContent takes the device id first. The
            // controller has to swap them.
            var certificateNumberArg = "27";
            var certificateConfigurationResult = "Content";

            string deviceId = string.Empty;
            string certificateNumber = string.Empty;

            // The callback binds the first service argument to deviceId and the second to
            // certificateNumber. If the controller passed them in its own parameter order, both
            // asserts would fail. Returns is used instead of ReturnsAsync, so
            // GetCertificateContent is synchronous and returns a string.
            _managementServiceMock.Setup(s => s.GetCertificateContent(It.IsNotNull<string>(), It.IsNotNull<string>())).Callback<string, string>((deviceIdArgs, certificateNumberArgs) => { deviceId = deviceIdArgs; certificateNumber = certificateNumberArgs; }).Returns(certificateConfigurationResult);

            //act
            var result = _controller.ViewCertificate(certificateNumberArg, deviceIdArg).Result;

            //assert
            ClassicAssert.AreEqual(deviceIdArg, deviceId);
            ClassicAssert.AreEqual(certificateNumberArg, certificateNumber);
        }

        [Test]
        public void ViewCertificate_ValidRequest_CorrectCertificateContentIsReturned()
        {
            //arrange
            var deviceId = "deviceId";
            var certificateNumber = "27";
            var certificateConfigurationResult = "Content";

            // The content string must become the OkObjectResult value as it is.
            _managementServiceMock.Setup(s => s.GetCertificateContent(It.IsNotNull<string>(), It.IsNotNull<string>())).Returns(certificateConfigurationResult);

            //act
            var result = _controller.ViewCertificate(certificateNumber, deviceId).Result;

            //assert
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is OkObjectResult);

            ClassicAssert.AreEqual(certificateConfigurationResult, (result as OkObjectResult).Value);
        }

        /// <summary>
        /// The upload endpoint takes no device id, only the configuration request, and rejects a
        /// null one with 400.
        /// </summary>
        [TestCase(null)]
        public void UploadCertificateImportConfiguration_RequestIsNull_BadRequestResult(CertificateConfigurationRequest configRequest)
        {
            //act
            var result = _controller.UploadCertificateImportConfiguration(configRequest).Result;

            //assert
            ClassicAssert.NotNull(result);
            // This checks the result type before the cast, as the other 400 tests do.
            ClassicAssert.IsTrue(result is BadRequestObjectResult);

            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        [Test]
        public void UploadCertificateImportConfiguration_ValidRequest_OkResult()
        {
            //arrange
            var configRequest = new CertificateConfigurationRequest();

            //act
            var result = _controller.UploadCertificateImportConfiguration(configRequest).Result;

            //assert
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is ObjectResult);

            ClassicAssert.AreEqual(200, (result as ObjectResult).StatusCode);
        }

        [Test]
        public void UploadCertificateImportConfiguration_ValidRequest_ServiceMethodIsCalled()
        {
            //arrange
            var configRequest = new CertificateConfigurationRequest();

            //act
            var result = _controller.UploadCertificateImportConfiguration(configRequest).Result;

            //assert
            this._locationServiceMock.Verify(s => s.UploadCertificateConfiguration(It.IsNotNull<CertificateConfigurationRequest>()), Times.Once);
        }

        [Test]
        public void UploadCertificateImportConfiguration_ValidRequest_ServiceMethodIsCalledWithCorrectArguments()
        {
            //arrange
            var configRequestArg = new CertificateConfigurationRequest();
            // A list with one default element, so the returned collection is not empty.
            var certificateConfigurationResult = new List<CertificateConfigurationResult>
            {
                new CertificateConfigurationResult
                {
                }
            };

            CertificateConfigurationRequest configRequest = null;

            // The cast to IEnumerable is needed so that Task.FromResult builds a Task of the
            // interface type, which matches the mocked method's return type. A Task of List would
            // not convert to it.
            this._locationServiceMock.Setup(s => s.UploadCertificateConfiguration(It.IsNotNull<CertificateConfigurationRequest>())).Callback<CertificateConfigurationRequest>(a => { configRequest = a; }).Returns(Task.FromResult((IEnumerable<CertificateConfigurationResult>)certificateConfigurationResult));

            //act
            var result = _controller.UploadCertificateImportConfiguration(configRequestArg).Result;

            //assert
            ClassicAssert.AreEqual(configRequestArg, configRequest);
        }

        [Test]
        public void UploadCertificateImportConfiguration_ValidRequest_CorrectTaskIdIsReturned()
        {
            //arrange
            var configRequest = new CertificateConfigurationRequest();
            var certificateConfigurationResult = new List<CertificateConfigurationResult>
            {
                new CertificateConfigurationResult
                {
                }
            };

            // This is the same setup as above, but without the callback, because only the response
            // is checked here.
            this._locationServiceMock.Setup(s => s.UploadCertificateConfiguration(It.IsNotNull<CertificateConfigurationRequest>())).Returns(Task.FromResult((IEnumerable<CertificateConfigurationResult>)certificateConfigurationResult));

            //act
            var result = _controller.UploadCertificateImportConfiguration(configRequest).Result;

            //assert
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is OkObjectResult);

            // Despite the test's name, this checks that the configuration results, not a task id,
            // come back as the OkObjectResult value. Here the value is the same list the mock
            // returned.
            ClassicAssert.AreEqual(certificateConfigurationResult, (result as OkObjectResult).Value);
        }
    }
}
