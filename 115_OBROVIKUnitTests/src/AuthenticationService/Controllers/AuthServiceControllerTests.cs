/*
 * Unit tests drive the authentication controller's user-information and login actions with every
 * dependency replaced by a Moq mock, then check the kind of action result, its status code and the
 * login result fields it carries. SetUp builds fresh mocks and a fresh controller before each
 * test, so setups and recorded calls from one test never reach another. Each test first sets the
 * auth service mock's return values for the calls the controller makes, then calls one action and
 * asserts on the result or on how the mock was called. The login tests vary the password check
 * outcome, the password change reason and a failing password change to reach different result
 * codes.
 */
using VELRITIX.UnitTests;
using System;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Moq;
using OBROVIK.Service.Auth.Controllers;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.UnitTests.SystemConfigurationService;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.DomainModel.Assembly;
using OBROVIK.Utility.DomainModel.Auth;
using OBROVIK.Utility.DomainModel.Auth.Enums;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace OBROVIK.UnitTests.AuthenticationService.Controllers
{
    [TestFixture]
    public class AuthServiceControllerTests
    {
        /// <summary>
        /// The auth service mock is the only dependency the tests configure, so its setups alone
        /// decide which branch of the controller runs.
        /// </summary>
        private Mock<IAuthService> _authService;
        /// <summary>
        /// The security service and audit log mocks get no setups, so as loose Moq mocks any call
        /// on them returns default values such as null or false.
        /// </summary>
        private Mock<ISystemSecurityService> _systemSecurityService;
        private Mock<IAuditLogManager> _auditLogManagerMock;
        private AuthServiceController _authServiceController;

        /// <summary>
        /// NUnit runs this before every test, including each TestCase row, so each test starts with
        /// new mocks; the Times.Once checks rely on that empty call history.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            var controllerLoggerMock = new Mock<ILogger<AuthServiceController>>();
            _authService = new Mock<IAuthService>();
            _systemSecurityService = new Mock<ISystemSecurityService>();
            _auditLogManagerMock = new Mock<IAuditLogManager>();
            new Mock<IAdUserService>();
            // Arguments follow the controller constructor's order: auth service, system security
            // service, audit log manager, logger.
            _authServiceController = new AuthServiceController
                (
                _authService.Object,
                _systemSecurityService.Object,
                _auditLogManagerMock.Object,
                controllerLoggerMock.Object
                );


            new MockControllerContext(_authServiceController);
        }

        [Test]
        public void UserInformation_UserIsAuthenticated_OkResult()
        {
            // It.IsAny matches any HttpContext, null included, so the test does not depend on
            // which context the controller passes; a non-empty login marks the caller as
            // authenticated.
            _authService.Setup(s => s.GetUserLogin(It.IsAny<HttpContext>())).Returns("testUser");
            // It.IsNotNull means a null login would miss this setup and get Moq's default null
            // user instead.
            _authService.Setup(s => s.GetUserByLogin(It.IsNotNull<string>())).Returns(new User());

            var result = _authServiceController.UserInformation();

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is OkObjectResult);
            // OkObjectResult sets its own status code to 200, so this also confirms no other
            // status was set on the result.
            ClassicAssert.AreEqual(200, (result as OkObjectResult).StatusCode);
        }

        /// <summary>
        /// Runs twice, once per TestCase value, to show that the first-login flag from the service
        /// reaches the response unchanged.
        /// </summary>
        [Test]
        [TestCase(true)]
        [TestCase(false)]
        public void Login_OkResultFirstLogin(bool isFirstLogin)
        {
            // The expiry one day after the test runs and the NoChanges reason describe a user
            // whose password has not expired.
            var user = new User
            {
                Login = "testUser",
                Pass = "password",
                IsUserLocked = false,
                PasswordExpiration = DateTime.Now.AddDays(1),
                PasswordChangeReason = PasswordChangeReason.NoChanges,
            };
            // Together these setups let login reach a result whose IsFirstLogin comes from the
            // last setup; ChangePasswordRequiredBy is not set up here, so it returns the enum's
            // default value.
            _authService.Setup(s => s.CheckIfLocalCaller(It.IsAny<HttpContext>())).Returns(false);
            _authService.Setup(s => s.GetUser(It.IsAny<string>())).Returns(user);
            _authService.Setup(s => s.CheckConseclusiveLogins(It.IsAny<string>())).Returns(false);
            _authService.Setup(s => s.ValidateUser(It.IsAny<string>(), It.IsAny<string>())).Returns(true);
            _authService.Setup(s => s.LockUserIfNecessary(It.IsAny<User>())).Returns(false);
            _authService.Setup(s => s.IsFirstLogin()).Returns(isFirstLogin);

            var result = _authServiceController.Login(new LoginRequest
            {
                Login = user.Login,
                Password = "password"
            });

            ClassicAssert.NotNull(result);
            // Only the base ObjectResult type is checked, so any status code passes as long as the
            // body is a LoginRequestResult.
            ClassicAssert.IsTrue(result is ObjectResult);
            ClassicAssert.IsTrue((result as ObjectResult).Value is LoginRequestResult);
            // Traced: with isFirstLogin true the mock's IsFirstLogin returns true and the response
            // must report true; with false both are false.
            ClassicAssert.AreEqual(isFirstLogin, ((result as ObjectResult).Value as LoginRequestResult).IsFirstLogin);
        }

        [Test]
        public void UserInformation_UserIsNotAuthenticated_UnauthorizedResult()
        {
            // An empty login is the unauthenticated case; GetUserByLogin has no setup here, and
            // the test expects a bare 401 with no body.
            _authService.Setup(s => s.GetUserLogin(It.IsAny<HttpContext>())).Returns(string.Empty);

            var result = _authServiceController.UserInformation();

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is UnauthorizedResult);
            ClassicAssert.AreEqual(401, (result as UnauthorizedResult).StatusCode);
        }

        [Test]
        public void UserInformation_UserIsAuthenticated_ServiceMethodsAreCalled()
        {
            _authService.Setup(s => s.GetUserLogin(It.IsAny<HttpContext>())).Returns("testUser");
            _authService.Setup(s => s.GetUserByLogin(It.IsNotNull<string>())).Returns(new User());

            _authServiceController.UserInformation();

            // Times.Once fails if the controller looks up the login or the user twice, or not at
            // all, in a single request.
            _authService.Verify(s => s.GetUserLogin(It.IsAny<HttpContext>()), Times.Once);
            _authService.Verify(s => s.GetUserByLogin(It.IsNotNull<string>()), Times.Once);
        }

        [Test]
        public void UserInformation_UserIsAuthenticated_ServiceMethodsAreCalledWithCorrectParameters()
        {
            // Starts empty so the assertion fails if the callback never runs.
            var getUserByLoginParam = string.Empty;
            var testUserLogin = "testUser";

            _authService.Setup(s => s.GetUserLogin(It.IsAny<HttpContext>())).Returns(testUserLogin);
            // The callback records the argument GetUserByLogin receives, proving the controller
            // looks up exactly the login that GetUserLogin returned.
            _authService.Setup(s => s.GetUserByLogin(It.IsNotNull<string>()))
                .Callback<string>((s) => getUserByLoginParam = s)
                .Returns(new User());

            _authServiceController.UserInformation();

            ClassicAssert.AreEqual(testUserLogin, getUserByLoginParam);
        }



        [Test]
        public void UserInformation_UserIsNotAlreadyExists_NotFoundResult()
        {
            _authService.Setup(s => s.GetUserLogin(It.IsAny<HttpContext>())).Returns("testUser");
            // The cast is needed because a bare null would be ambiguous between the value and
            // function overloads of Returns.
            _authService.Setup(s => s.GetUserByLogin(It.IsNotNull<string>())).Returns((User)null);

            var result = _authServiceController.UserInformation();

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is NotFoundObjectResult);
            // A known login with no stored user yields 404 with a body, unlike the bodiless 401
            // for a missing login.
            ClassicAssert.AreEqual(404, (result as NotFoundObjectResult).StatusCode);
        }



        /// <summary>
        /// The current password is valid, but the policy change reason demands a new password; none
        /// is given, so login is expected to be cancelled rather than denied.
        /// </summary>
        [Test]
        public void Login_PasswordPolicyChangedButNewPasswordNotSpecified_UserNotAuthenticated()
        {
            var user = new User
            {
                Login = "testUser",
                Pass = "password",
                IsUserLocked = false,
                PasswordExpiration = DateTime.Now.AddDays(1),
                PasswordChangeReason = PasswordChangeReason.PasswordPolicySettingsChanged
            };

            _authService.Setup(s => s.CheckIfLocalCaller(It.IsAny<HttpContext>())).Returns(false);
            _authService.Setup(s => s.GetUser(It.IsAny<string>())).Returns(user);
            _authService.Setup(s => s.CheckConseclusiveLogins(It.IsAny<string>())).Returns(false);
            _authService.Setup(s => s.ValidateUser(It.IsAny<string>(), It.IsAny<string>())).Returns(true);
            _authService.Setup(s => s.LockUserIfNecessary(It.IsAny<User>())).Returns(false);
            // ChangePasswordRequiredBy echoes the user's own reason, so the controller sees
            // PasswordPolicySettingsChanged.
            _authService.Setup(s => s.ChangePasswordRequiredBy(It.IsAny<User>())).Returns(user.PasswordChangeReason);

            var result = _authServiceController.Login(new LoginRequest
            {
                Login = user.Login,
                Password = user.Pass,
            });

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is ObjectResult);
            ClassicAssert.AreEqual(user.Login, ((result as ObjectResult).Value as LoginRequestResult).Login);
            // LoginCancelled, not AccessDenied, separates a missing new password from a wrong
            // current one.
            ClassicAssert.AreEqual(UILoginResult.LoginCancelled, ((result as ObjectResult).Value as LoginRequestResult).Result);
        }



        /// <summary>
        /// The three variants differ only in the wrong current password string sent; ValidateUser
        /// returns false whatever the input, so all three expect the same result.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1729_4")]
        [Test]
        public void Login_PasswordPolicyChangedButUserSpecifiedIncorrectCurrentPassword_UserNotAuthenticated1()
        {
            var user = new User
            {
                Login = "testUser",
                Pass = "password",
                IsUserLocked = false,
                PasswordExpiration = DateTime.Now.AddDays(1),
                PasswordChangeReason = PasswordChangeReason.PasswordPolicySettingsChanged,
            };

            _authService.Setup(s => s.CheckIfLocalCaller(It.IsAny<HttpContext>())).Returns(false);
            _authService.Setup(s => s.GetUser(It.IsAny<string>())).Returns(user);
            _authService.Setup(s => s.CheckConseclusiveLogins(It.IsAny<string>())).Returns(false);
            // ValidateUser fails, so AccessDenied is expected even though a new password is
            // supplied and a change is pending.
            _authService.Setup(s => s.ValidateUser(It.IsAny<string>(), It.IsAny<string>())).Returns(false);
            _authService.Setup(s => s.LockUserIfNecessary(It.IsAny<User>())).Returns(false);

            var result = _authServiceController.Login(new LoginRequest
            {
                Login = user.Login,
                Password = "IncorrectCurrentPassword",
                NewPassword = "NewPassword"
            });

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is ObjectResult);
            ClassicAssert.AreEqual(user.Login, ((result as ObjectResult).Value as LoginRequestResult).Login);
            // The login name is still echoed back in the result when access is denied.
            ClassicAssert.AreEqual(UILoginResult.AccessDenied, ((result as ObjectResult).Value as LoginRequestResult).Result);
        }

        /// <summary>
        /// Same as the previous case, with a password made only of symbols.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1729_4")]
        [Test]
        public void Login_PasswordPolicyChangedButUserSpecifiedIncorrectCurrentPassword_UserNotAuthenticated2()
        {
            var user = new User
            {
                Login = "testUser",
                Pass = "password",
                IsUserLocked = false,
                PasswordExpiration = DateTime.Now.AddDays(1),
                PasswordChangeReason = PasswordChangeReason.PasswordPolicySettingsChanged
            };

            _authService.Setup(s => s.CheckIfLocalCaller(It.IsAny<HttpContext>())).Returns(false);
            _authService.Setup(s => s.GetUser(It.IsAny<string>())).Returns(user);
            _authService.Setup(s => s.CheckConseclusiveLogins(It.IsAny<string>())).Returns(false);
            _authService.Setup(s => s.ValidateUser(It.IsAny<string>(), It.IsAny<string>())).Returns(false);
            _authService.Setup(s => s.LockUserIfNecessary(It.IsAny<User>())).Returns(false);

            var result = _authServiceController.Login(new LoginRequest
            {
                Login = user.Login,
                Password = "!@#$%",
                NewPassword = "NewPassword"
            });

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is ObjectResult);
            ClassicAssert.AreEqual(user.Login, ((result as ObjectResult).Value as LoginRequestResult).Login);
            ClassicAssert.AreEqual(UILoginResult.AccessDenied, ((result as ObjectResult).Value as LoginRequestResult).Result);
        }

        /// <summary>
        /// Same case again, with the login name in capitals as the password.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1729_4")]
        [Test]
        public void Login_PasswordPolicyChangedButUserSpecifiedIncorrectCurrentPassword_UserNotAuthenticated3()
        {
            var user = new User
            {
                Login = "testUser",
                Pass = "password",
                IsUserLocked = false,
                PasswordExpiration = DateTime.Now.AddDays(1),
                PasswordChangeReason = PasswordChangeReason.PasswordPolicySettingsChanged
            };

            _authService.Setup(s => s.CheckIfLocalCaller(It.IsAny<HttpContext>())).Returns(false);
            _authService.Setup(s => s.GetUser(It.IsAny<string>())).Returns(user);
            _authService.Setup(s => s.CheckConseclusiveLogins(It.IsAny<string>())).Returns(false);
            _authService.Setup(s => s.ValidateUser(It.IsAny<string>(), It.IsAny<string>())).Returns(false);
            _authService.Setup(s => s.LockUserIfNecessary(It.IsAny<User>())).Returns(false);

            var result = _authServiceController.Login(new LoginRequest
            {
                Login = user.Login,
                Password = "TESTUSER",
                NewPassword = "NewPassword"
            });

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is ObjectResult);
            ClassicAssert.AreEqual(user.Login, ((result as ObjectResult).Value as LoginRequestResult).Login);
            ClassicAssert.AreEqual(UILoginResult.AccessDenied, ((result as ObjectResult).Value as LoginRequestResult).Result);
        }

        /// <summary>
        /// The current password is valid and a change is required, but ChangePassword throws; the
        /// controller must turn that exception into a result code instead of letting it escape.
        /// </summary>
        [Test]
        public void Login_NewPasswordNotSatisfiedPasswordPolicy_UserNotAuthenticated()
        {
            var user = new User
            {
                Login = "testUser",
                Pass = "password",
                IsUserLocked = false,
                PasswordExpiration = DateTime.Now.AddDays(1),
                PasswordChangeReason = PasswordChangeReason.PasswordPolicySettingsChanged,
            };

            _authService.Setup(s => s.CheckIfLocalCaller(It.IsAny<HttpContext>())).Returns(false);
            _authService.Setup(s => s.GetUser(It.IsAny<string>())).Returns(user);
            _authService.Setup(s => s.CheckConseclusiveLogins(It.IsAny<string>())).Returns(false);
            _authService.Setup(s => s.ValidateUser(It.IsAny<string>(), It.IsAny<string>())).Returns(true);
            _authService.Setup(s => s.LockUserIfNecessary(It.IsAny<User>())).Returns(false);
            _authService.Setup(s => s.ChangePasswordRequiredBy(It.IsAny<User>())).Returns(user.PasswordChangeReason);
            // The exception message and the default validation error value are not checked; only
            // the exception type matters for the expected result.
            _authService.Setup(s => s.ChangePassword(It.IsAny<ChangePasswordRequest>())).Throws
                (
                new OBROVIK.Utility.Common.Validation.PasswordPolicyNotSatisfiedException("message", default(OBROVIK.Utility.Common.Validation.Enums.PasswordValidationError))
                );

            var result = _authServiceController.Login(new LoginRequest
            {
                Login = user.Login,
                Password = user.Pass,
                NewPassword = "passwordThatNotSatisfiedPasswordPolicy",
            });

            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is ObjectResult);
            ClassicAssert.AreEqual(user.Login, ((result as ObjectResult).Value as LoginRequestResult).Login);
            // PasswordPolicyNotSatisfied is expected, distinct from both AccessDenied and
            // LoginCancelled.
            ClassicAssert.AreEqual(UILoginResult.PasswordPolicyNotSatisfied, ((result as ObjectResult).Value as LoginRequestResult).Result);
        }
    }
}
