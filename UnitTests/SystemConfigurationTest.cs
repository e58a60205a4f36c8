/*
 * Exercises the system configuration and user notification controllers end to end against a
 * database created once for the whole fixture. A one-time setup creates that database, and a
 * per-test setup installs a fresh global IoC container pointing at it. Each test then builds
 * controllers through the private helper, drives them, and checks the results by reading the same
 * database through separate service or data-access objects. Tests share one database and the
 * process-wide IoC instance and current directory, so they run one at a time.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using NUnit.Framework;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Notifications;
using OBROVIK.DataAccess.Data.System;
using OBROVIK.DataAccess.Data.Users;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Service.Notifications.Controllers;
using OBROVIK.Service.Notifications.Services;
using OBROVIK.Service.SystemConfiguration.Controllers;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Service.SystemConfiguration.Services.Abstract;
using OBROVIK.Service.Users.Service;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Validation;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.User;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.LicensedFeatureSupport;
using VELRITIX.Utility.DomainModel.LicenseActivation;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The jobs run through the system configuration and user notification controllers,
    /// with the program's services and data access on a database of this fixture's own.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class SystemConfigurationTest
    {
        /// <summary>
        /// Set once, before any test runs, and read by every per-test container, so all tests work
        /// on the same database and see each other's rows.
        /// </summary>
        private static string connectionString;

        [OneTimeSetUp]
        public void CreateDatabase()
        {
            // Runs once per fixture; the returned connection string is the only link between the
            // container registrations and this fixture's database.
            connectionString = TestDatabase.Create("ndmdb_sc");
        }

        /// <summary>
        /// Runs before every test and replaces the global container, so anything resolved through
        /// IoC.Instance() sees these registrations.
        /// </summary>
        [SetUp]
        public void InstallContainer()
        {
            // As the program registers them (Program.Main's AppSettings, SystemActivator, 075's
            // e-mail sender, 008's users).
            var services = new ServiceCollection();
            // The tuple assignment sets both fields in one lambda, pointing the options at the
            // fixture database rather than the program's own.
            services.Configure<AppSettings>(settings => (settings.DatabaseSettings, settings.ConnectionString) = (TestDatabase.Settings, connectionString));
            // An open-generic registration: any ILogger<T> resolves to NullLogger<T>, so all
            // logging is discarded.
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            services.AddSingleton<ISystemConfigurationDataAccess, SystemConfigurationDataAccess>();
            // The factory is needed because this constructor takes the data access, which is
            // resolved from the same container as a singleton.
            services.AddSingleton<ISystemSecurityService>(p => new SystemSecurityService(p.GetRequiredService<ISystemConfigurationDataAccess>()));
            services.AddSingleton<IUsersDataAccess, UsersDataAccess>();
            services.AddSingleton<IEmailSender, EmailSender>();
            // Must run before the controller helper below, which fetches ISystemSecurityService
            // from IoC.Instance().
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
        }

        [Test]
        public void APasswordPolicySetThroughTheControllerIsTheOneANewUsersPasswordMustMeet()
        {
            // A loose mock, so every feature-support call returns its default value.
            var controller = SystemConfiguration(new Mock<ILicensedFeatureSupport>().Object);
            // The policy requires two digits and one symbol: "Weak-pass1" has one digit, so it
            // fails on numbers; "Str0ng-pass9" has 0 and 9 plus '-', so it passes.
            var policy = new PasswordPolicySettings { UsePolicy = true, NumberRequired = true, MinDigitsNumber = 2, SymbolRequired = true, MinSymbolsNumber = 1 };
            Assert.That(controller.SetPasswordPolicySettings(policy), Is.InstanceOf<OkObjectResult>());

            // A separately built UserService must honour the stored policy, which shows the policy
            // reaches it through the database rather than through the controller object.
            var users = new UserService(new UsersDataAccess());
            Assert.That(() => users.CreateUser(new User { Login = "policy-weak", Pass = "Weak-pass1", Role = UserRoles.User }),
                Throws.InstanceOf<PasswordPolicyNotSatisfiedException>().With.Message.EqualTo("LBL-PASSWORD-MISSING-NUMBERS"));
            Assert.That(users.CreateUser(new User { Login = "policy-strong", Pass = "Str0ng-pass9", Role = UserRoles.User }), Is.GreaterThan(0));
        }

        [Test]
        public void SmtpSettingsAreStoredWithTheirPasswordHiddenAndAServerThatDoesNotAnswerIsReported()
        {
            var controller = SystemConfiguration(new Mock<ILicensedFeatureSupport>().Object);
            // The same port is used both for the stored settings and for the later connection
            // attempt.
            var port = DeviceControllerTest.FreeTcpPort();
            var settings = new SmtpServerSettings { Address = "127.0.0.1", Port = port, SenderAddress = "ndm@example.com", AuthenticationUserName = "mailer", AuthenticationPassword = "S3cret!" };

            Assert.That(controller.SetSmtpServerSettings(settings, true), Is.InstanceOf<OkObjectResult>());
            var read = (SmtpServerSettings)((OkObjectResult)controller.GetSmtpServerSettings()).Value;
            // The address and port come back through the controller unchanged, but the password is
            // withheld as null.
            Assert.That((read.Address, read.Port, read.AuthenticationPassword), Is.EqualTo(("127.0.0.1", port, (string)null)));
            // The raw stored value under the sender's key must not contain the plaintext password.
            Assert.That(new SystemConfigurationDataAccess().GetValue(EmailSender.SmtpSettingsKey), Does.Not.Contain("S3cret!"));
            // The service can still recover the plaintext password from the stored value, unlike
            // the controller read above.
            Assert.That(new SmtpServerSettingsService().GetConfiguration(true).AuthenticationPassword, Is.EqualTo("S3cret!"));

            // Nothing listens on the port: the e-mail sender's failure comes back as the result.
            var test = (ConnectionTestResult)((OkObjectResult)controller.TestConnectionWithSmtpServer(new SmtpServerSettings { Address = "127.0.0.1", Port = port, SenderAddress = "ndm@example.com" }, false)).Value;
            // The refusal is reported as an OK response whose status is Failed, not as an HTTP
            // error.
            Assert.That(test.Status, Is.EqualTo(Status.Failed));
            Assert.That(test.Description, Does.Contain("refused"));
        }

        [Test]
        public void AUserNotificationIsCreatedForEveryInboxAndListedChangedAndDeletedInTheSignedInUsers()
        {
            // Users are written straight through the data access; the returned ids name the two
            // inboxes checked below.
            var usersData = new UsersDataAccess();
            var admin = usersData.Create(new User { Login = "notify-admin", Pass = "x", Role = UserRoles.Administrator });
            var other = usersData.Create(new User { Login = "notify-other", Pass = "x", Role = UserRoles.User });
            var auth = new Mock<IAuthService>();
            // Any HttpContext maps to this login, and the login maps to a User carrying the
            // admin's id, so the controller acts as that admin.
            auth.Setup(a => a.GetUserLogin(It.IsAny<HttpContext>())).Returns("notify-admin");
            auth.Setup(a => a.GetUserByLogin("notify-admin")).Returns(new User { UserId = admin });
            var service = new UserNotificationsService(new NotificationDataAccess(), null);
            // A DefaultHttpContext gives the controller a non-null context to pass to the mocked
            // auth service.
            var controller = new UserNotificationsController(service, auth.Object) { ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext() } };
            // Lists only the signed-in user's notifications in the User category, unwrapped from
            // the OK result.
            NotificationResponse[] List() => ((NotificationsPageResponse)((OkObjectResult)controller.GetUserNotifications(NotificationCategory.User)).Value).Notifications.ToArray();

            // The create result carries the new notification's id, which is kept for the update
            // and delete steps.
            var first = (int)((OkObjectResult)controller.CreateUserNotification(new CreateUserNotificationRequest { Subject = "Toner", Message = "Order toner", Importance = NotificationImportance.High })).Value;
            controller.CreateUserNotification(new CreateUserNotificationRequest { Subject = "Restart", Message = "At six", Importance = NotificationImportance.Info });
            // EquivalentTo ignores order, so the order of the listing is not part of the check.
            Assert.That(List().Select(n => (n.Title, n.IsReaden)), Is.EquivalentTo(new[] { ("Toner", false), ("Restart", false) }));

            // One request marks the notification read and also lowers its importance from High to
            // Info.
            Assert.That(controller.UpdateUserNotification(new UpdateUserNotificationRequest { NotificationIds = new[] { first }, Read = true, Importance = NotificationImportance.Info }), Is.InstanceOf<OkResult>());
            Assert.That(List().Single(n => n.Id == first), Has.Property("IsReaden").True.And.Property("Importance").EqualTo(NotificationImportance.Info));

            Assert.That(controller.DeleteUserNotification(new DeleteUserNotificationRequest { NotificationIds = new[] { first } }), Is.InstanceOf<OkResult>());
            Assert.That(List().Select(n => n.Title), Is.EqualTo(new[] { "Restart" }));
            // Once deleted, the id no longer resolves for the signed-in user.
            Assert.That(controller.GetNotificationDetails(first), Is.InstanceOf<NotFoundResult>());
            // The other user's inbox keeps both, unread.
            Assert.That(service.GetUserNotifications(other, null).Notifications.Select(n => (n.Title, n.IsReaden)), Is.EquivalentTo(new[] { ("Toner", false), ("Restart", false) }));
        }

        [Test]
        public void ActivationWithAMadeUpKeyIsRefusedAndActivatesNothing()
        {
            var features = new Mock<IFeatureStateProvider>();
            // The provider reports SCEP as the only feature known to exist.
            features.Setup(f => f.GetAllLicenseFeatures()).Returns(new[] { Feature.SCEP });
            // Unlike the other tests, this one uses real license support backed by the database,
            // so a refusal is the library's verdict.
            var controller = SystemConfiguration(new LicensedFeatureSupport(new LicenseFeatureDataAccess(), features.Object));
            // The key is well-formed Base64 of 128 bytes.
            var activation = new LicenseFeatureActivation
            {
                CompanyName = "Example Holdings", FeatureName = "SCEP Manager", PIN = "123456", ActivationKey = System.Convert.ToBase64String(new byte[128])
            };

            // The request wraps a list holding the single activation; its refusal surfaces as a
            // BadRequest result.
            Assert.That(controller.ActivateLicensedFeatures(new LicenseFeatureActivationRequest { LicenseFeatureActivation = new() { activation } }), Is.InstanceOf<BadRequestObjectResult>());
            // Nothing may be stored after the refusal, even partially.
            Assert.That(new LicenseFeatureDataAccess().GetAllLicensedFeaturesInfo(), Is.Empty);
            Assert.That(((FeatureActivationInfo)((OkObjectResult)controller.GetSpecificFeatureActivationInfo("SCEP Manager")).Value).isActivated, Is.False);
        }

        [Test]
        public void LdapSettingsSavedWithWindowsAuthenticationDisabledAreReadBackSo()
        {
            // 015's service keeps them in the program's settings file of the folder it runs in.
            var folder = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName())).FullName;
            // Seeds a minimal settings file with empty adLdap and adGroups sections for the
            // service to read and rewrite.
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, OBROVIK.Main.Bootstrapper.Configuration.FileName), "{ \"adLdap\": [], \"adGroups\": {} }");
            // The current directory is process-wide state, so it is saved here and restored in
            // finally for later tests.
            var previous = System.IO.Directory.GetCurrentDirectory();
            System.IO.Directory.SetCurrentDirectory(folder);
            try
            {
                // A different security service type from the container one; it is given null data
                // access and a discarding logger, since only the settings file is used.
                var service = new VELRITIX.Service.SystemConfiguration.Services.SystemSecurityService(null, NullLogger<VELRITIX.Service.SystemConfiguration.Services.Abstract.ISystemSecurityService>.Instance);

                // A null result is what this service returns when saving succeeds.
                Assert.That(service.SetLdapSettings(new VELRITIX.Utility.DomainModel.SystemConfiguration.LdapSettings
                {
                    adLdap = new System.Collections.Generic.List<AdLdapSettings>(), adGroups = new AdGroupsSettings(), disableWindowsAuthentication = true
                }), Is.Null);
                Assert.That(service.GetLdapSettings().disableWindowsAuthentication, Is.True);
            }
            finally
            {
                // Restored before the delete, so the folder is no longer the current directory
                // when it is removed.
                System.IO.Directory.SetCurrentDirectory(previous);
                System.IO.Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Builds the controller with real services except a mocked audit log, the given feature
        /// support, and two null dependencies. It needs the container from SetUp. The principal
        /// named "admin" has a non-null authentication type, which makes its identity count as
        /// authenticated.
        /// </summary>
        private static SystemConfigurationServiceController SystemConfiguration(ILicensedFeatureSupport featureSupport)
        {
            var controller = new SystemConfigurationServiceController(NullLogger<SystemConfigurationServiceController>.Instance, new DatabaseConfigurationService(),
                new SystemService(), new SmtpServerSettingsService(), IoC.Instance().Get<ISystemSecurityService>(), new OBROVIK.Service.SystemConfiguration.Services.RestartService(),
                Mock.Of<IAuditLogManager>(), featureSupport, null, null);
            controller.ControllerContext = new ControllerContext
            {
                HttpContext = new DefaultHttpContext { User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, "admin") }, "test")) }
            };
            return controller;
        }
    }
}
