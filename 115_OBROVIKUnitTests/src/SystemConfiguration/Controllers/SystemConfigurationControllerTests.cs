/*
 * Tests the system configuration web API controller on its own, using NUnit and Moq. SetUp builds
 * a fresh mock for every constructor dependency, builds the controller from those mocks, and stubs
 * the security configuration to report RedirectHttp mode. Each test then sets up only the service
 * replies it needs, calls one controller action directly, and checks either the returned
 * IActionResult type and status code or, through Moq's Verify, how many times a service method
 * ran. The tests cover SMTP settings and connection checks, HTTPS security settings with and
 * without an uploaded certificate, password policy, login control, EULA acceptance, database
 * connection settings, the system version, external proxy settings and licensed feature
 * activation. Any mock member a test does not set up returns Moq's loose default, such as null or
 * false, so several tests check only the result the controller builds around that default.
 */
using VELRITIX.UnitTests;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Moq;
using OBROVIK.DataAccess;
using OBROVIK.Service.SystemConfiguration.Controllers;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Service.SystemConfiguration.Services.Abstract;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System.Threading.Tasks;
using OBROVIK.Utility.LicensedFeatureSupport;
using VELRITIX.Utility.DomainModel.LicenseActivation;
using System.Collections.Generic;
using System.Security.Claims;
using System;
using Microsoft.AspNetCore.Http;
using Microsoft.Net.Http.Headers;
using System.IO;
namespace OBROVIK.UnitTests.SystemConfiguration.Controllers
{
    /// <summary>
    /// NUnit creates one instance of this fixture and runs SetUp before every test. The fields
    /// below therefore hold fresh mocks for each test, and a Times.Once check counts only the calls
    /// made by the current test.
    /// </summary>
    public class SystemConfigurationControllerTests
    {
        #region SetUp

        /// <summary>
        /// These mocks are kept as fields because the controller holds the same mock objects. Tests
        /// can still add Setup replies after construction and Verify calls once the action returns.
        /// </summary>
        Mock<ILogger<SystemConfigurationServiceController>> systemConfigurationServiceControllerLoggerMock;
        Mock<IDatabaseConfigurationService> systemConfigurationServiceDatabaseConfigurationServiceMock;
        Mock<ISystemService> systemConfigurationServiceSystemConfigurationSystemServiceMock;
        Mock<ISmtpServerSettingsService> systemConfigurationServiceSystemConfigurationSmtpSettingsServiceMock;
        Mock<ISystemSecurityService> systemConfigurationServiceSystemConfigurationSystemSecurityServiceMock;
        Mock<IRestartService> systemConfigurationServiceSystemConfigurationRestartServiceMock;
        Mock<IAuditLogManager> systemConfigurationServiceSystemConfigurationAuditLogServiceMock;
        /// <summary>
        /// This is the controller under test. SetUp rebuilds it each time on top of the current
        /// mocks, so no state carries over from an earlier test.
        /// </summary>
        SystemConfigurationServiceController systemConfigurationServiceController;
        Mock<ILicensedFeatureSupport> systemConfigurationServiceSystemConfigurationFeatureSupportMock;

        private MockControllerContext controllerContext;

        /// <summary>
        /// The order matters. All mocks are created first, because the controller constructor needs
        /// their Object instances. Then the controller is built, then the context that takes it,
        /// and last the shared security stub.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            systemConfigurationServiceControllerLoggerMock =
                new Mock<ILogger<SystemConfigurationServiceController>>();

            systemConfigurationServiceDatabaseConfigurationServiceMock =
                new Mock<IDatabaseConfigurationService>();

            systemConfigurationServiceSystemConfigurationSystemServiceMock =
                new Mock<ISystemService>();

            systemConfigurationServiceSystemConfigurationSmtpSettingsServiceMock =
                new Mock<ISmtpServerSettingsService>();

            systemConfigurationServiceSystemConfigurationSystemSecurityServiceMock =
                new Mock<ISystemSecurityService>();

            systemConfigurationServiceSystemConfigurationRestartServiceMock =
                new Mock<IRestartService>();

            systemConfigurationServiceSystemConfigurationAuditLogServiceMock =
                new Mock<IAuditLogManager>();

            systemConfigurationServiceSystemConfigurationFeatureSupportMock =
                new Mock<ILicensedFeatureSupport>();

            // The cache and app settings mocks stay local to SetUp, so no test can stub or verify
            // them. Their members answer with Moq defaults, for example null for an unset
            // reference-typed property such as Value.
            var memoryCacheMock = new Mock<IMemoryCache>();
            var appSettingsMock = new Mock<IOptions<AppSettings>>();

            // The arguments must follow the controller constructor's parameter order. Every
            // dependency is a distinct interface type, so passing a mock in the wrong slot fails
            // to compile rather than failing at run time.
            systemConfigurationServiceController =
                new SystemConfigurationServiceController(
                    systemConfigurationServiceControllerLoggerMock.Object,
                    systemConfigurationServiceDatabaseConfigurationServiceMock.Object,
                    systemConfigurationServiceSystemConfigurationSystemServiceMock.Object,
                    systemConfigurationServiceSystemConfigurationSmtpSettingsServiceMock.Object,
                    systemConfigurationServiceSystemConfigurationSystemSecurityServiceMock.Object,
                    systemConfigurationServiceSystemConfigurationRestartServiceMock.Object,
                    systemConfigurationServiceSystemConfigurationAuditLogServiceMock.Object,
                    systemConfigurationServiceSystemConfigurationFeatureSupportMock.Object,
                    memoryCacheMock.Object,
                    appSettingsMock.Object);

            // The context is built from the finished controller instance, so it has to come after
            // the constructor call above.
            controllerContext = new MockControllerContext(systemConfigurationServiceController);

            // This is a shared stub, so every test sees GetConfiguration return a
            // SecurityConfiguration whose Https is RedirectHttp. TestGetSecuritySettings reads
            // that value back. A test can replace it with its own Setup, because Moq uses the most
            // recent matching setup.
            systemConfigurationServiceSystemConfigurationSystemSecurityServiceMock
                .Setup(x => x.GetConfiguration())
                .Returns(new SecurityConfiguration() { Https = HttpsMode.RedirectHttp });
        }

        #endregion

        #region Tests

        /// <summary>
        /// Check all methods are called.
        /// </summary>
        [Test]
        public void GetSmtpServerSettings_PlainConditions_ServiceMethodsAreCalled()
        {
            // Set up result of configuration service method
            systemConfigurationServiceSystemConfigurationSmtpSettingsServiceMock
                .Setup(s => s.GetConfiguration(false))
                .Returns(new SmtpServerSettings());

            // Execute.
            var result = systemConfigurationServiceController.GetSmtpServerSettings();

            // Assert
            systemConfigurationServiceSystemConfigurationSmtpSettingsServiceMock
                .Verify(s => s.GetConfiguration(false), Times.Once);
        }

        /// <summary>
        /// Simple.
        /// </summary>
        [Test]
        public void GetSmtpServerSettings_PlainConditions_SmtpServerSettingsReturned()
        {
            // Create SmtpServerSettings.
            var smtpServerSettings = SmtpServerSettings.GetDefaulSettings();

            // Set up result of configuration service method
            systemConfigurationServiceSystemConfigurationSmtpSettingsServiceMock
                .Setup(s => s.GetConfiguration(false))
                .Returns(smtpServerSettings);

            // Execute.
            var result = systemConfigurationServiceController.GetSmtpServerSettings();

            // Assert.
            ClassicAssert.NotNull(result);
            // The type check comes first so that a wrong result fails here as a type mismatch,
            // rather than as a NullReferenceException from the as-cast on the next line.
            ClassicAssert.IsTrue(result is OkObjectResult);
            // AreSame requires the exact instance the mock returned. The controller must therefore
            // hand the service's object to Ok without copying or wrapping it.
            ClassicAssert.AreSame(smtpServerSettings, (result as OkObjectResult).Value);
        }

        /// <summary>
        /// Check all methods are called.
        /// </summary>
        [Test]
        public void TestConnectionWithSmtpServer_ValidSmtpServerSettings_ServiceMethodIsCalled()
        {
            // Create SmtpServerSettings.
            var smtpServerSettings = new SmtpServerSettings() { Address = "smtp.server.address", Port = 25 };

            // This setup matches GetConfiguration for either flag value. Any read of stored SMTP
            // settings during the call then gets an empty settings object instead of Moq's default
            // null.
            systemConfigurationServiceSystemConfigurationSmtpSettingsServiceMock
                .Setup(s => s.GetConfiguration(It.IsAny<bool>()))
                .Returns(new SmtpServerSettings());

            // Set up result of SMTP server test.
            systemConfigurationServiceSystemConfigurationSmtpSettingsServiceMock
                .Setup(s => s.TestConnection(It.IsAny<SmtpServerSettings>(), It.IsAny<string>(), It.IsAny<string>()))
                .Returns(new ConnectionTestResult() { Status = OBROVIK.Utility.DomainModel.Connection.Status.OK });

            // Any user name maps to one fixed address. Without this setup the loose mock would
            // return null for GetUserEmail.
            systemConfigurationServiceSystemConfigurationSmtpSettingsServiceMock
                .Setup(s => s.GetUserEmail(It.IsAny<string>()))
                .Returns("test@mail.example");

            // Execute.
            var result = systemConfigurationServiceController.TestConnectionWithSmtpServer(smtpServerSettings, false);

            // Asserts.
            systemConfigurationServiceSystemConfigurationSmtpSettingsServiceMock
                .Verify(s => s.TestConnection(It.IsNotNull<SmtpServerSettings>(), It.IsNotNull<string>(), It.IsAny<string>()), Times.Once);
        }

        /// <summary>
        /// Truning behavior, if input is not valid, Bad Request.
        /// </summary>
        [Test]
        public void TestConnectionWithSmtpServer_SmtpServerAddressIsEmpty_BadRequestResult()
        {
            // Create SmtpServerSettings.
            var smtpServerSettings = new SmtpServerSettings() { Address = string.Empty, Port = 25 };

            // Execute.
            var result = systemConfigurationServiceController.TestConnectionWithSmtpServer(smtpServerSettings, false);

            // Asserts.
            ClassicAssert.NotNull(result);
            // The test expects an empty Address alone to make the controller answer 400, even
            // though port 25 is valid.
            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            // The is-check above guards this cast. A BadRequestObjectResult carries status 400
            // from its constructor, so this line mainly confirms the result type and code
            // together.
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        /// <summary>
        /// Turning behavior, if input is not valid, Bad Request.
        /// </summary>
        [TestCase(-1)]
        [TestCase(65536)]
        public void TestConnectionWithSmtpServer_SmtpServerPortIsOutOfValidRange_BadRequestResult(int port)
        {
            // Create SmtpServerSettings.
            var smtpServerSettings = new SmtpServerSettings() { Address = "smtp.server.address", Port = port };

            // Execute.
            var result = systemConfigurationServiceController.TestConnectionWithSmtpServer(smtpServerSettings, false);

            // Asserts.
            ClassicAssert.NotNull(result);
            // NUnit runs this body once for each TestCase. The values -1 and 65536 each sit one
            // step outside the TCP port range of 0 to 65535, and both must give 400 with an
            // otherwise valid address.
            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }
        /// <summary>
        /// This test relies on the SetUp stub: GetConfiguration reports RedirectHttp, and the
        /// response's Https must carry that value through unchanged.
        /// </summary>
        [Test]
        public void TestGetSecuritySettings()
        {
            // Both casts throw InvalidCastException if the action returns a different result type
            // or value type. That fails the test the same way a failed assertion would.
            var response = (GetSecuritySettingsResponse)((OkObjectResult)systemConfigurationServiceController.GetSecuritySettings()).Value;
            ClassicAssert.AreEqual(HttpsMode.RedirectHttp, response.Https);
        }
        /// <summary>
        /// This covers saving security settings without uploading a certificate. Passing default
        /// sends each parameter's default value, which for the IFormFile is null, and the test
        /// expects an OK result.
        /// </summary>
        [Test]
        public async Task TestSetSecuritySettings_DefaultCertificate()
        {
            // The HttpsMode value goes to the parameter named ignoreServerCertificateErrors.
            // sslProtocol is left out, so its optional default applies.
            var actual = await systemConfigurationServiceController.SetSecuritySettings(
                fileCertificate: default,
                passphrase: default,
                ignoreServerCertificateErrors: HttpsMode.RedirectHttp);
            // NUnit's IsAssignableFrom checks that the result's runtime type can be assigned from
            // OkObjectResult, so an exact OkObjectResult passes.
            ClassicAssert.IsAssignableFrom<OkObjectResult>(actual);
        }

        [Test]
        public async Task TestSetSecuritySettings_BadCertificate()
        {
            // This is the same request as the default-certificate test, except that sslProtocol is
            // passed explicitly as UseDefaultProtocol. The expected result is still OK.
            var actual = await systemConfigurationServiceController.SetSecuritySettings(
                fileCertificate: default,
                passphrase: default,
                ignoreServerCertificateErrors: HttpsMode.RedirectHttp,
                sslProtocol: SslProtocol.UseDefaultProtocol);
            ClassicAssert.IsAssignableFrom<OkObjectResult>(actual);
        }
        [Test]
        public async Task TestSetSecuritySettings_CurrentProtocolIsSame()
        {
            // The stored SecurityConfiguration from SetUp sets only Https, so any other members it
            // has keep their defaults while this UseDefaultProtocol request is handled.
            var actual = await systemConfigurationServiceController.SetSecuritySettings(
                fileCertificate: default,
                passphrase: default,
                ignoreServerCertificateErrors: HttpsMode.RedirectHttp,
                sslProtocol: SslProtocol.UseDefaultProtocol);
            ClassicAssert.IsAssignableFrom<OkObjectResult>(actual);
        }
        /// <summary>
        /// This test builds an in-memory upload so the controller handles a non-null IFormFile with
        /// real bytes behind it.
        /// </summary>
        [Test]
        public async Task TestSetSecuritySettings_UploadedCertificate()
        {
            // Plain-text bytes are the upload's content. The test checks only that the controller
            // answers OK when a file is attached.
            const string content = "Hello World from a Fake File";
            var fileName = "test.pfx";
            var stream = new MemoryStream();
            // StreamWriter defaults to UTF-8 without a byte-order mark, so the 28 ASCII characters
            // of content become exactly 28 bytes.
            var writer = new StreamWriter(stream);
            writer.Write(content);
            // Flush pushes the buffered text into the MemoryStream. Without it, stream.Length
            // would still be 0 and the FormFile below would be empty.
            writer.Flush();
            // Rewinding to position 0 means anything that reads the FormFile starts at the first
            // byte instead of at the end of the written data.
            stream.Position = 0;

            //create FormFile with desired data
            IFormFile formFile = new FormFile(stream, 0, stream.Length, "id_from_form", fileName)
            {
                Headers = new HeaderDictionary(),
                ContentType = "application/x-pkcs12",
                ContentDisposition = $"form-data; name=\"files\"; filename=\"{fileName}\""
            };
            // The FormFile spans stream offsets 0 to 28 and declares a PKCS#12 content type with a
            // .pfx file name. The passphrase stays at its default.
            var actual = await systemConfigurationServiceController.SetSecuritySettings(
                fileCertificate: formFile,
                passphrase: default,
                ignoreServerCertificateErrors: HttpsMode.RedirectHttp);
            ClassicAssert.IsAssignableFrom<OkObjectResult>(actual);
        }
        /// <summary>
        /// GetPasswordPolicySettings has no setup, so the mock returns its default. The test only
        /// checks that the controller calls the service exactly once.
        /// </summary>
        [Test]
        public void GetPasswordPolicySettings_NormarConditions_ServiceMethodIsCalled()
        {
            // Execute.
            var result = systemConfigurationServiceController.GetPasswordPolicySettings();

            // Assert
            systemConfigurationServiceSystemConfigurationSystemSecurityServiceMock
                .Verify(s => s.GetPasswordPolicySettings(), Times.Once);
        }

        /// <summary>
        /// The service is stubbed to return the default policy object, and the controller is
        /// expected to send that object back inside an OK result.
        /// </summary>
        [Test]
        public void GetPasswordPolicySettings_NormarConditions_CorrectSettingsAreReturned()
        {
            // Create PasswordPolicySettings.
            var passwordPolicySettings = PasswordPolicySettings.GetDefaulSettings();

            // Set up result of configuration service method
            systemConfigurationServiceSystemConfigurationSystemSecurityServiceMock
                .Setup(s => s.GetPasswordPolicySettings())
                .Returns(passwordPolicySettings);

            // Execute.
            var result = systemConfigurationServiceController.GetPasswordPolicySettings();

            // Assert.
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is OkObjectResult);
            // AreEqual uses Equals. It passes for the stubbed instance itself, and if
            // PasswordPolicySettings overrides Equals, it also passes for an equal copy.
            ClassicAssert.AreEqual(passwordPolicySettings, (result as OkObjectResult).Value);
        }

        /// <summary>
        /// NUnit passes null as the only argument, which is how a missing request body arrives. The
        /// controller is expected to answer 400.
        /// </summary>
        [TestCase(null)]
        public void SetPasswordPolicySettings_InvalidPasswordPolicySettings_BadRequestResult(PasswordPolicySettings passwordPolicySettings)
        {
            // Execute.
            var result = systemConfigurationServiceController.SetPasswordPolicySettings(passwordPolicySettings);

            // Asserts.
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        /// <summary>
        /// Default policy settings count as valid input here. The test expects the controller to
        /// accept them and answer with status 200.
        /// </summary>
        [Test]
        public void SetPasswordPolicySettings_ValidPasswordPolicySettings_OkResult()
        {
            // Create Password Policy.
            var passwordPolicySettings =
                PasswordPolicySettings.GetDefaulSettings();

            // Execute.
            var result = systemConfigurationServiceController.SetPasswordPolicySettings(passwordPolicySettings);

            // Asserts.
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is OkObjectResult);
            ClassicAssert.AreEqual(200, (result as OkObjectResult).StatusCode);
        }

        /// <summary>
        /// GetLoginControlSettings is not set up, so the mock returns its default. Only the call
        /// count is checked, and it must be exactly one.
        /// </summary>
        [Test]
        public void GetLoginControlSettings_NormarConditions_ServiceMethodIsCalled()
        {
            // Execute.
            var result = systemConfigurationServiceController.GetLoginControlSettings();

            // Assert
            systemConfigurationServiceSystemConfigurationSystemSecurityServiceMock
                .Verify(s => s.GetLoginControlSettings(), Times.Once);
        }

        /// <summary>
        /// The service returns the default login control object, and the controller must put that
        /// same object into the OK result's Value.
        /// </summary>
        [Test]
        public void GetLoginControlSettings_NormarConditions_CorrectSettingsAreReturned()
        {
            // Create LoginControlSettings.
            var loginControlSettings = LoginControlSettings.GetDefaulSettings();

            // Set up result of configuration service method
            systemConfigurationServiceSystemConfigurationSystemSecurityServiceMock
                .Setup(s => s.GetLoginControlSettings())
                .Returns(loginControlSettings);

            // Execute.
            var result = systemConfigurationServiceController.GetLoginControlSettings();

            // Assert.
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is OkObjectResult);
            ClassicAssert.AreEqual(loginControlSettings, (result as OkObjectResult).Value);
        }

        /// <summary>
        /// A null login control object stands for a missing body. The expected answer is a
        /// BadRequestObjectResult carrying 400.
        /// </summary>
        [TestCase(null)]
        public void SetLoginControlSettings_InvalidLoginControlSettings_BadRequestResult(LoginControlSettings loginControlSettings)
        {
            // Execute.
            var result = systemConfigurationServiceController.SetLoginControlSettings(loginControlSettings);

            // Asserts.
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        /// <summary>
        /// Default login control settings are treated as valid, so the save is expected to end in
        /// an OkObjectResult with status 200.
        /// </summary>
        [Test]
        public void SetLoginControlSettings_ValidLoginControlSettings_OkResult()
        {
            // Create LoginControlSettings.
            var loginControlSettings =
                LoginControlSettings.GetDefaulSettings();

            // Execute.
            var result = systemConfigurationServiceController.SetLoginControlSettings(loginControlSettings);

            // Asserts.
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is OkObjectResult);
            ClassicAssert.AreEqual(200, (result as OkObjectResult).StatusCode);
        }

        [Test]
        public void TestSetEndUserlicenseAgreement_ReturnTrueIfSuccessed()
        {
            // This setup applies only when SetEula is called with any first flag, null as the
            // second argument and true as the third. Calls with other arguments get the loose
            // default, false.
            systemConfigurationServiceSystemConfigurationSystemServiceMock
                .Setup(service => service.SetEula(It.IsAny<bool>(), null, true))
                .Returns(true);

            // Under NUnit's IsAssignableFrom, the result's runtime type must accept an
            // ObjectResult value, so a plain ObjectResult passes.
            ClassicAssert.IsAssignableFrom<ObjectResult>(systemConfigurationServiceController.SetEula(true));
        }

        [Test]
        public void TestSetEndUserlicenseAgreement_ReturnFailseIfFailed()
        {
            // The service is stubbed to report failure for calls whose second argument is null and
            // third is false. The controller is expected to turn the false reply into status 500.
            systemConfigurationServiceSystemConfigurationSystemServiceMock
                .Setup(service => service.SetEula(It.IsAny<bool>(), null, false))
                .Returns(false);

            // The as-cast gives null if the result is not an ObjectResult, so the StatusCode read
            // below would throw and fail the test.
            ObjectResult obj = systemConfigurationServiceController.SetEula(true) as ObjectResult;

            ClassicAssert.AreEqual(500, obj.StatusCode);
        }

        [Test]
        public async Task TestDatabaseSettings_TestConnectionIsReturnsBadResult()
        {
            // Null database settings are expected to produce a BadRequestObjectResult, with no
            // database service reply set up.
            var actual = await systemConfigurationServiceController.TestDatabaseConnection(null, false);
            ClassicAssert.IsAssignableFrom<BadRequestObjectResult>(actual);
        }

        /// <summary>
        /// This covers the success path: a settings object, a connection test that completes with
        /// OK, and stored settings available through GetConfiguration.
        /// </summary>
        [Test]
        public async Task TestDatabaseSettings_TestConnectionIsReturnsResult()
        {
            // Create DatabaseSettings.
            var databaseSettings = new DatabaseSettings()
            {
                Server = "192.168.50.29",
                PortNumber = 1433,
                UserID = "Admin",
                Password = "Admin"
            };

            // A TaskCompletionSource completed up front gives a Task that has already finished.
            // The controller's await therefore resumes at once with Status OK, the same as
            // Task.FromResult would.
            var resultTask = new TaskCompletionSource<ConnectionTestResult>();
            resultTask.SetResult(new ConnectionTestResult { Status = OBROVIK.Utility.DomainModel.Connection.Status.OK });

            // Setup result service methods.
            systemConfigurationServiceDatabaseConfigurationServiceMock
                .Setup(service => service.TestConnection(It.IsNotNull<DatabaseSettings>()))
                .Returns(resultTask.Task);

            // Stored settings are returned for either flag value, so any read of the current
            // configuration gets this object instead of null.
            systemConfigurationServiceDatabaseConfigurationServiceMock
               .Setup(service => service.GetConfiguration(It.IsAny<bool>()))
               .Returns(databaseSettings);

            // Execute.
            var result = await systemConfigurationServiceController.TestDatabaseConnection(new DatabaseSettings()
            {
                Server = "192.168.50.29",
                PortNumber = 1433,
                UserID = "Admin",
                Password = "Admin"
            }, false);

            // Asserts
            ConnectionTestResult okObjectResult = (ConnectionTestResult)((ObjectResult)result).Value;

            // The expected OK is the status set on the pre-completed task above, carried through
            // the controller into the ObjectResult's Value.
            ClassicAssert.AreEqual(OBROVIK.Utility.DomainModel.Connection.Status.OK, okObjectResult.Status);
        }

        /// <summary>
        /// GetDatabaseSettings answers with a JsonResult rather than an OkObjectResult, so the test
        /// casts to JsonResult. The stub matches only GetConfiguration(false), so the stored object
        /// comes back only if the controller passes false.
        /// </summary>
        [Test]
        public void TestDatabaseSettings_TestGetDatabaseSettings()
        {
            // Create DatabaseSettings.
            var databaseSettings = new DatabaseSettings()
            {
                Server = "192.168.50.29",
                PortNumber = 1433,
                UserID = "Admin",
                Password = "Admin"
            };

            // Setup result service methods.
            systemConfigurationServiceDatabaseConfigurationServiceMock
               .Setup(service => service.GetConfiguration(false))
               .Returns(databaseSettings);

            // Execute.
            object okObjectResult = ((JsonResult)systemConfigurationServiceController.GetDatabaseSettings()).Value;

            // Asserts
            ClassicAssert.AreEqual(databaseSettings, okObjectResult);
        }

        /// <summary>
        /// The apply path gets the same stubs as the connection test: TestConnection completes with
        /// OK for any non-null settings, and GetConfiguration returns the stored object. The
        /// expected result is OK.
        /// </summary>
        [Test]
        public async Task TestDatabaseSettings_TestUpdateDatabaseSettings()
        {
            // Create DatabaseSettings.
            var databaseSettings = new DatabaseSettings()
            {
                Server = "192.168.50.29",
                PortNumber = 1433,
                UserID = "Admin",
                Password = "Admin"
            };

            var resultTask = new TaskCompletionSource<ConnectionTestResult>();
            resultTask.SetResult(new ConnectionTestResult { Status = OBROVIK.Utility.DomainModel.Connection.Status.OK });

            // Setup result service methods.
            systemConfigurationServiceDatabaseConfigurationServiceMock
                .Setup(service => service.TestConnection(It.IsNotNull<DatabaseSettings>()))
                .Returns(resultTask.Task);

            systemConfigurationServiceDatabaseConfigurationServiceMock
               .Setup(service => service.GetConfiguration(It.IsAny<bool>()))
               .Returns(databaseSettings);

            // Execute.
            var result = await systemConfigurationServiceController.ApplyChangesToDatabaseConnection(databaseSettings, false);

            // Asserts.
            ClassicAssert.IsAssignableFrom<OkObjectResult>(result);
        }

        /// <summary>
        /// The version text is treated as opaque. The test requires only that the controller return
        /// the service's string unchanged as the ObjectResult value.
        /// </summary>
        [Test]
        public void TestSystemSettings_TestGetSystemVersion()
        {
            // Create Version.
            string versionSettings = "0.80816.1";

            // Setup result service methods.
            systemConfigurationServiceSystemConfigurationSystemServiceMock
               .Setup(service => service.GetSystemVersion())
               .Returns(versionSettings);

            // Execute.
            ObjectResult okObjectResult = systemConfigurationServiceController.GetSystemVersion() as ObjectResult;

            // Asserts
            ClassicAssert.AreEqual(versionSettings, okObjectResult.Value);
        }


        [Test]
        public void GetProxySettings_OnDefault()
        {
            // ExternalProxySettings exposes lowercase public members. All four are filled in, and
            // the same object is expected back from the controller.
            ExternalProxySettings externalProxySettings = new ExternalProxySettings();
            externalProxySettings.hostname = "host";
            externalProxySettings.username = "usr";
            externalProxySettings.password = "pw";
            externalProxySettings.port = 123;

            // Proxy data is stubbed on the system service, not on the security service.
            systemConfigurationServiceSystemConfigurationSystemServiceMock.Setup(x => x.GetExternalProxySettings()).Returns(externalProxySettings);

            // The as-cast gives null for a result that is not an ObjectResult, so the Value read
            // below would throw and fail the test.
            ObjectResult objectResult = systemConfigurationServiceController.GetExternalProxySettings() as ObjectResult;

            ClassicAssert.AreEqual(externalProxySettings, objectResult.Value);
        }

        [Test]
        public void SetProxySettings_OnDefault()
        {
            ExternalProxySettings externalProxySettings = new ExternalProxySettings();
            externalProxySettings.hostname = "host";
            externalProxySettings.username = "usr";
            externalProxySettings.password = "pw";
            externalProxySettings.port = 123;

            // Moq matches this setup only when the argument equals this instance. Verifiable
            // includes the setup in what a mock-wide Verify() call checks.
            systemConfigurationServiceSystemConfigurationSystemServiceMock.Setup(service => service.SetExternalProxySettings(externalProxySettings)).Returns(true).Verifiable();

            // The service reports true for this instance, and the controller is expected to answer
            // with an OkObjectResult.
            ClassicAssert.IsAssignableFrom<OkObjectResult>(systemConfigurationServiceController.SetExternalProxySettings(externalProxySettings));
        }

        [OBROVIKTestCaseId("OBROVIK-3450_3")]
        [Test]
        public void GetAllLicensedFeaturesInfo_OkRequestResult()
        {
            // The response reports one feature available for activation and lists one feature
            // entry that is not yet activated.
            GetAllLicensedFeaturesInfo getAllLicensedFeaturesInfo = new GetAllLicensedFeaturesInfo();
            getAllLicensedFeaturesInfo.numberLicensedFeaturesForActivation = 1;

            List<FeatureActivationInfo> activationListInfo = new List<FeatureActivationInfo>
            {
              new FeatureActivationInfo
              {
                  FeatureName = "SCEP Manager",
                  isActivated = false
              }
            };

            getAllLicensedFeaturesInfo.featureActivationInfo = activationListInfo;

            // The stubbed method takes no arguments, so any call to
            // GetFeatureActivationInformation gets this response. The test then checks only the
            // result type.
            systemConfigurationServiceSystemConfigurationFeatureSupportMock
                .Setup(service => service.GetFeatureActivationInformation())
                .Returns(getAllLicensedFeaturesInfo);

            var result = systemConfigurationServiceController.GetAllLicensedFeaturesInfo();

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is OkObjectResult);
        }

        [OBROVIKTestCaseId("OBROVIK-3455_1")]
        [OBROVIKTestCaseId("OBROVIK-3456_1")]
        [OBROVIKTestCaseId("OBROVIK-3457_1")]
        [OBROVIKTestCaseId("OBROVIK-3458_1")]
        [OBROVIKTestCaseId("OBROVIK-3459_1")]
        [OBROVIKTestCaseId("OBROVIK-3460_1")]
        [Test]
        public void GetSpecificFeatureInfo_OkRequestResult()
        {
            // The lookup key is shorter than the FeatureName in the returned info. The stub
            // matches only when the controller passes this exact key through to
            // isFeatureActivated.
            string featureName = "SCEP";

            FeatureActivationInfo featureActivationInfo = new FeatureActivationInfo
            {
                FeatureName = "SCEP Manager",
                isActivated = false
            };

            systemConfigurationServiceSystemConfigurationFeatureSupportMock
                .Setup(service => service.isFeatureActivated(featureName))
                .Returns(featureActivationInfo);
            var result = systemConfigurationServiceController.GetSpecificFeatureActivationInfo(featureName);

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is OkObjectResult);
        }


        [OBROVIKTestCaseId("OBROVIK-3452_2")]
        [Test]
        public void ValidateActivationKey_OkRequestResult()
        {
            // All three request fields are filled in. The setup below matches ValidateLicense only
            // when it receives an argument equal to this request object.
            LicenseFeatureValidationRequest licenseFeatureValidationRequest = new LicenseFeatureValidationRequest
            {
                CompanyName = "Example Holdings",
                ActivationKey = "ACTIVATION_KEY_PLACEHOLDER",
                PIN = "123456",
            };

            LicenseValidationResponse licenseValidationResponse = new LicenseValidationResponse
            {
                FeatureName = "SCEP Manager"
            };

            systemConfigurationServiceSystemConfigurationFeatureSupportMock
                .Setup(service => service.ValidateLicense(licenseFeatureValidationRequest))
                .Returns(licenseValidationResponse);

            // ValidateFeatureLincesne is the action name as declared on the controller. With the
            // stubbed validation response, the test expects an OK result with status 200.
            var result = systemConfigurationServiceController.ValidateFeatureLincesne(licenseFeatureValidationRequest);

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is OkObjectResult);

            ClassicAssert.AreEqual(200, (result as OkObjectResult).StatusCode);
        }

        [OBROVIKTestCaseId("OBROVIK-3452_1")]
        [Test]
        public void ValidateActivationKey__BadRequestResult()
        {
            LicenseFeatureValidationRequest licenseFeatureValidationRequest = new LicenseFeatureValidationRequest();

            // Only the null reaches the controller, so this covers a missing request body and
            // expects 400.
            licenseFeatureValidationRequest = null;

            var result = systemConfigurationServiceController.ValidateFeatureLincesne(licenseFeatureValidationRequest);

            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        [OBROVIKTestCaseId("OBROVIK-3450_2")]
        [Test]
        public void ActivateFeature_BadRequest()
        {
            LicenseFeatureActivationRequest featureActivationRequest = new LicenseFeatureActivationRequest();

            // The request variable is null when the action is called, so the controller must
            // reject it with a BadRequestObjectResult carrying 400.
            featureActivationRequest = null;

            var result = systemConfigurationServiceController.ActivateLicensedFeatures(featureActivationRequest);

            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }


        [OBROVIKTestCaseId("OBROVIK-3450_1")]
        [OBROVIKTestCaseId("OBROVIK-3386_1")]
        [OBROVIKTestCaseId("OBROVIK-3449_1")]
        [Test]
        public void ActivateFeature_OkRequestResult()
        {
            // The request holds a single activation entry with company, feature, PIN and key
            // filled in.
            LicenseFeatureActivationRequest featureActivationRequest = new LicenseFeatureActivationRequest
            {
                LicenseFeatureActivation = new List<LicenseFeatureActivation>
                {
                    new LicenseFeatureActivation
                    {
                        CompanyName = "Example Holdings",
                        FeatureName = "SCEP Manager",
                        PIN = "123456",
                        ActivationKey = "ACTIVATION_KEY_PLACEHOLDER"
                    }
                }
            };

            // The ActivateFeature stub matches only when it is called with this request instance
            // and the user name admin. Any other arguments get the loose default, false.
            string postedBy = "admin";

            systemConfigurationServiceSystemConfigurationFeatureSupportMock
                .Setup(service => service.ActivateFeature(featureActivationRequest, postedBy))
                .Returns(true);

            IActionResult result = systemConfigurationServiceController.ActivateLicensedFeatures(featureActivationRequest);

            ClassicAssert.NotNull(result);
            // The action must return an OkObjectResult, and the next line also pins its status
            // code to 200.
            ClassicAssert.IsAssignableFrom<OkObjectResult>(result);

            ClassicAssert.AreEqual(200, (result as OkObjectResult).StatusCode);
        }
        #endregion
    }

}
