/*
 * Unit tests for RemoteServicesSettingsController, run with NUnit and Moq. Each test gets a new
 * controller whose dependencies are loose mocks, and only the settings service mock is kept in a
 * field, so tests can give it canned returns or exceptions. Each test calls one controller action
 * directly and checks the result type and status code: BadRequestObjectResult with 400 for empty
 * or null input or a failing service, an ObjectResult with 200 for good input, and for export a
 * FileStreamResult carrying the stream the service returned.
 */
using VELRITIX.Service.RemoteServicesSettings.Controllers;
using VELRITIX.Service.RemoteServicesSettings.Services.Abstract;
using VELRITIX.UnitTests.TestUtilities;
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
using VELRITIX.Worker.RemoteServicesSettings.Services.Abstract;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.IO;
using System.Text;

namespace VELRITIX.UnitTests.RemoteServicesSettings.Controllers
{
    [TestFixture]
    public class RemoteServicesSettingsControllerTests
    {
        private RemoteServicesSettingsController controller;
        private Mock<IRemoteServicesSettingsService> remoteServicesSettingsServiceMock;
        private MockControllerContext context;

        /// <summary>
        /// NUnit runs this before every test, so each test starts with new mocks and no Setup calls
        /// left over from an earlier test.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            var requestContainerMoc = new Mock<OBROVIK.Worker.Base.RequestProcessing.Abstract.IRequestContainer>();
            var loggerMoc = new Mock<ILogger<RemoteServicesSettingsController>>();
            remoteServicesSettingsServiceMock = new Mock<IRemoteServicesSettingsService>();
            var remoteServicesSettingsWorkerServiceMoc = new Mock<IRemoteServicesSettingsWorkerService>();
            var diMoc = new Mock<IDependencyInjection>();
            // The global IoC holder is created from a mocked container before the controller is
            // built, so it exists for everything that runs after this point.
            IoC.CreateIoC(diMoc.Object);

            controller = new RemoteServicesSettingsController(
                requestContainerMoc.Object,
                loggerMoc.Object,
                remoteServicesSettingsServiceMock.Object,
                remoteServicesSettingsWorkerServiceMoc.Object);
            context = new MockControllerContext(controller);
        }

        /// <summary>
        /// Drops the reference to the service mock after each test. SetUp replaces it before the
        /// next test anyway.
        /// </summary>
        [TearDown]
        public void TearDown()
        {
            remoteServicesSettingsServiceMock = null;
        }

        /// <summary>
        /// RefreshRemoteServicesSettings is asynchronous, and .Result blocks until the task
        /// finishes. The service has no Setup here, so the 400 result must come without a canned
        /// service value.
        /// </summary>
        [Test]
        public void RefreshRemoteServicesSettings_DeviceIdNotSpecified_BadRequestResult()
        {
            // Arrange
            var deviceId = string.Empty;

            // Act
            var result = controller.RefreshRemoteServicesSettings(deviceId).Result;

            // Assert
            ClassicAssert.NotNull(result);
            // The type check comes first, so the cast on the next line cannot yield null and throw
            // a NullReferenceException when reading StatusCode.
            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        [Test]
        public void GetRemoteServicesSettings_DeviceIdProvided_RemoteServicesSettingsReturned()
        {
            // Arrange
            var deviceId = "deviceId";
            // The Setup matches only the exact argument "deviceId". A loose mock returns null for
            // any other device id, so the non-null Value check below passes only if the controller
            // passes the id through unchanged.
            remoteServicesSettingsServiceMock.Setup(s => s.GetDeviceRemoteServicesSettings(deviceId)).Returns(new DeviceRemoteServicesSettings());

            // Act
            var result = controller.GetRemoteServicesSettings(deviceId);

            // Assert
            ClassicAssert.NotNull(result);
            // ObjectResult is also the base of OkObjectResult, so this check accepts either type.
            // The status code assertion then requires 200.
            ClassicAssert.IsTrue(result is ObjectResult);
            ClassicAssert.AreEqual(200, (result as ObjectResult).StatusCode);
            ClassicAssert.NotNull((result as ObjectResult).Value as DeviceRemoteServicesSettings);
        }

        [Test]
        public void GetRemoteServicesSettings_DeviceIdNotSpecified_BadRequestResult()
        {
            // Arrange
            var deviceId = string.Empty;

            // Act
            var result = controller.GetRemoteServicesSettings(deviceId);

            // Assert
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        [Test]
        public void ImportRemoteServicesSettings_CorrectFileProvided_RemoteServicesSettingsReturned()
        {
            //Arrange
            var memoryStream = new MemoryStream();
            // leaveOpen is true, so disposing the writer flushes the text into memoryStream but
            // does not close it, and the stream stays usable for the FormFile.
            using (var sw = new StreamWriter(memoryStream, Encoding.UTF8, 1024, true))
            {
                sw.Write("<?xml version=\"1.0\"?><DeviceRemoteSettings_v5_2><RemoteServicesEnable value=\"True\" /><ConnectionMode value=\"Manage\" /><ExpirationTimeSetting value=\"False\" /><ExpirationTime value=\"24\" /><ProxyEnable value=\"Off\" /><AutomaticallyDetect value=\"False\" /><ConfigScript value=\"False\" /><ConfigScriptAddress value=\"\" /><ProxyAddressHTTP value=\"\" /><ProxyHTTP_port value=\"1\" /><UseSameProxyServer value=\"False\" /><ProxyAddressHTTPS value=\"\" /><ProxyHTTPS_port value=\"1\" /><DoNotUseProxyDomains value=\"\" /></DeviceRemoteSettings_v5_2><!--D0714B222C62D0C03A2A69BA05A32AFF5DCAA65E-->");
            }
            // FormFile exposes a window of the stream: it starts at offset 0 and is 10 bytes long,
            // and "test.xml" is both the form field name and the file name.
            var file = new FormFile(memoryStream, 0, 10, "test.xml", "test.xml");
            var expectedValue = new DeviceRemoteServicesSettings();
            // Moq compares a FormFile argument by reference, so this canned return only applies if
            // the controller hands the same file instance to ImportFromTemplateFile.
            remoteServicesSettingsServiceMock.Setup(x => x.ImportFromTemplateFile(file)).Returns(expectedValue);

            //Act
            var result = controller.ImportRemoteServicesSettings(file);

            //Assert
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is ObjectResult);
            ClassicAssert.AreEqual(200, (result as ObjectResult).StatusCode);
            // Only a non-null Value is asserted. The test does not check that it is the same
            // object as expectedValue.
            ClassicAssert.NotNull(((ObjectResult)result).Value);
        }

        /// <summary>
        /// A null file is expected to give 400, and the service mock has no Setup for this case.
        /// </summary>
        [Test]
        public void ImportRemoteServicesSettings_ProvidedFileIsEmpty_BadRequestResult()
        {
            // Arrange
            FormFile file = null;

            // Act
            var result = controller.ImportRemoteServicesSettings(file);

            // Assert
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        [Test]
        public void ImportRemoteServicesSettings_ExceptionOccurredWhileParsing_BadRequestResult()
        {
            // Arrange
            var memoryStream = new MemoryStream();
            // The stream is left empty because the service mock throws no matter what the file
            // contains.
            var file = new FormFile(memoryStream, 0, 10, "test.xml", "test.xml");
            var expectedValue = new DeviceRemoteServicesSettings();
            // ImportFromTemplateFile throws a plain Exception, so the assertions below need the
            // controller to turn the failure into a 400 result instead of letting it propagate.
            remoteServicesSettingsServiceMock.Setup(x => x.ImportFromTemplateFile(file)).Throws(new Exception());

            // Act
            var result = controller.ImportRemoteServicesSettings(file);

            // Assert
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        [Test]
        public void ExportRemoteServicesSettings_CorrectSettingsProvided_TemplateFileCreated()
        {
            // Arrange
            var remoteServicesSettings = new DeviceRemoteServicesSettings();
            var memoryStream = new MemoryStream();
            using (var sw = new StreamWriter(memoryStream, Encoding.UTF8, 1024, true))
            {
                sw.Write("<?xml version=\"1.0\"?><DeviceRemoteSettings_v5_2><RemoteServicesEnable value=\"True\" /><ConnectionMode value=\"Manage\" /><ExpirationTimeSetting value=\"False\" /><ExpirationTime value=\"24\" /><ProxyEnable value=\"Off\" /><AutomaticallyDetect value=\"False\" /><ConfigScript value=\"False\" /><ConfigScriptAddress value=\"\" /><ProxyAddressHTTP value=\"\" /><ProxyHTTP_port value=\"1\" /><UseSameProxyServer value=\"False\" /><ProxyAddressHTTPS value=\"\" /><ProxyHTTPS_port value=\"1\" /><DoNotUseProxyDomains value=\"\" /></DeviceRemoteSettings_v5_2><!--D0714B222C62D0C03A2A69BA05A32AFF5DCAA65E-->");
            }
            // The export mock returns the stream filled above. The assertions then require the
            // FileStreamResult to wrap that same stream and use the "text/xml" content type.
            remoteServicesSettingsServiceMock.Setup(s => s.ExportToTemplateFile(remoteServicesSettings)).Returns(memoryStream);

            // Act
            var result = controller.ExportRemoteServicesSettings(remoteServicesSettings);

            // Assert
            ClassicAssert.AreEqual(memoryStream, ((FileStreamResult)result).FileStream);
            ClassicAssert.AreEqual("text/xml", ((FileStreamResult)result).ContentType);
        }

        /// <summary>
        /// A null settings object is expected to give 400, and no Setup is made for
        /// ExportToTemplateFile.
        /// </summary>
        [Test]
        public void ExportRemoteServicesSettings_ProvicedSettingsEmpty_BadRequestResult()
        {
            // Arrange
            DeviceRemoteServicesSettings remoteServicesSettings = null;

            // Act
            var result = controller.ExportRemoteServicesSettings(remoteServicesSettings);

            // Assert
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }
    }
}
