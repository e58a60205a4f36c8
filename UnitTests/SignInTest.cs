/*
 * Checks sign-in rules without a running program. Authorize turns the role names that
 * RequestUserService gives a held role into role claims, runs RoleAuthorizationAttribute on them
 * and reports the status code it sets, or null when it lets the call through. The controller test
 * drives AuthServiceController.Login over a mocked IAuthService, changing the mock's setups
 * between calls so that one controller sees the first login, a local or remote caller and a stored
 * user in turn. The lockout test builds a real AuthService after IoC.CreateIoC installs a
 * container whose lazy lookups return mocked users data access and a null logger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using NUnit.Framework;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Service.Auth.Controllers;
using OBROVIK.Service.Auth.Services;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.DomainModel.Auth;
using OBROVIK.Utility.DomainModel.Auth.Enums;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The rules the sign-in rests on: role names, the first administrator, failed
    /// logins. The sign-in itself, through the running program, is in StartTest.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class SignInTest
    {
        /// <summary>
        /// Each pair is the role named on the action and the role the caller holds; the expected
        /// value is 403 for a refusal and null when the filter leaves the result unset.
        /// </summary>
        [Test]
        public void AnActionNamedForTheAdministratorRefusesTheUserAndLetsTheAdministratorAndTheProgramIn()
        {
            // Names as the controllers give them; the held role's claims as the sign-in makes them.
            Assert.That(Authorize(UserRoles.Admin, UserRoles.Observer), Is.EqualTo(403));
            // A caller holding User passes an action named Operator but not one named SuperAdmin
            // or System, while Administrator passes SuperAdmin, Device and WebUser.
            Assert.That(Authorize(UserRoles.SuperAdmin, UserRoles.User), Is.EqualTo(403));
            Assert.That(Authorize(UserRoles.System, UserRoles.User), Is.EqualTo(403));
            Assert.That(Authorize(UserRoles.Operator, UserRoles.User), Is.Null);
            Assert.That(Authorize(UserRoles.SuperAdmin, UserRoles.Administrator), Is.Null);
            Assert.That(Authorize(UserRoles.Device, UserRoles.Administrator), Is.Null);
            Assert.That(Authorize(UserRoles.WebUser, UserRoles.Administrator), Is.Null);
            // The program's own services (ServiceIdentity) sign in as System.
            Assert.That(Authorize(UserRoles.Admin, UserRoles.System), Is.Null);
        }

        [Test]
        public void OnlyACallerOnThisMachineMakesTheFirstAdministratorAndIsNeverLockedOut()
        {
            // Moq's default loose mock returns false for any bool member not set up, so
            // CheckIfLocalCaller answers false until it is set up below.
            var auth = new Mock<IAuthService>();
            auth.Setup(a => a.IsFirstLogin()).Returns(true);
            auth.Setup(a => a.CreateFirstUser(It.IsAny<ChangePasswordRequest>()))
                .Returns<ChangePasswordRequest>(r => new User { Login = r.Login, Role = UserRoles.Administrator });
            // The DefaultHttpContext gives CheckIfLocalCaller and SignIn a context to receive,
            // which the verifications below match with It.IsAny.
            var controller = new AuthServiceController(auth.Object, null, Mock.Of<IAuditLogManager>(), NullLogger<AuthServiceController>.Instance)
            {
                ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext() }
            };
            // Unwraps ObjectResult, then LoginRequestResult, down to the UILoginResult; any other
            // result type from Login makes the cast throw and fails the test.
            UILoginResult Login(string newPassword) =>
                ((LoginRequestResult)((ObjectResult)controller.Login(new LoginRequest { Login = "admin", NewPassword = newPassword })).Value).Result;

            // The caller is remote because CheckIfLocalCaller still answers false, so the first
            // administrator is refused even with a new password.
            Assert.That(Login("Adm1n-pass"), Is.EqualTo(UILoginResult.AccessDenied), "a caller elsewhere");
            auth.Setup(a => a.CheckIfLocalCaller(It.IsAny<HttpContext>())).Returns(true);
            // Times.Once at the verification below covers both calls, which shows that the call
            // without a new password creates no user and only asks for one.
            Assert.That(Login(null), Is.EqualTo(UILoginResult.LoginCancelled), "asked for the new password");
            Assert.That(Login("Adm1n-pass"), Is.EqualTo(UILoginResult.Success));
            auth.Verify(a => a.CreateFirstUser(It.Is<ChangePasswordRequest>(r => r.Login == "admin" && r.NewPassword == "Adm1n-pass")), Times.Once);
            auth.Verify(a => a.SignIn(It.IsAny<HttpContext>(), It.Is<User>(u => u.Login == "admin")), Times.Once);

            // A wrong password of the stored administrator counts against the account only for a
            // caller elsewhere.
            auth.Setup(a => a.IsFirstLogin()).Returns(false);
            // From here a stored administrator exists, and the request has no password, so every
            // call is a failed login; LockUserIfNecessary is set to report a lock.
            auth.Setup(a => a.GetUser("admin")).Returns(new User { UserId = 1, Login = "admin" });
            auth.Setup(a => a.LockUserIfNecessary(It.IsAny<User>())).Returns(true);
            // A local caller is still refused, yet the verification below shows that its failure
            // never reaches the lock count.
            Assert.That(Login(null), Is.EqualTo(UILoginResult.AccessDenied));
            auth.Verify(a => a.LockUserIfNecessary(It.IsAny<User>()), Times.Never);
            auth.Setup(a => a.CheckIfLocalCaller(It.IsAny<HttpContext>())).Returns(false);
            // Once the caller is remote, the same failure goes through LockUserIfNecessary, and
            // its true result turns the answer into UserLocked.
            Assert.That(Login(null), Is.EqualTo(UILoginResult.UserLocked));
        }

        [Test]
        public void FailedLoginsInARowLockAStoredAccountAndHoldOffADirectoryUser()
        {
            // Edit returns 1 for any user, so writing the lock reports one row changed.
            var users = new Mock<IUsersDataAccess>();
            users.Setup(u => u.Edit(It.IsAny<User>())).Returns(1);
            var container = new Mock<IDependencyInjection>();
            container.Setup(c => c.GetLazy<IUsersDataAccess>()).Returns(new Lazy<IUsersDataAccess>(() => users.Object));
            container.Setup(c => c.GetLazy<ILogger<AuthService>>()).Returns(new Lazy<ILogger<AuthService>>(NullLogger<AuthService>.Instance));
            // AuthService takes its users data access and logger from the container installed
            // here, so this must come before the service is built.
            IoC.CreateIoC(container.Object);
            var service = new AuthService(new AdUserService());

            // Each user in this test has a login of its own, which keeps its failure count apart
            // from the other user's.
            var stored = new User { UserId = 7, Login = "sign-in-test-stored", Pass = "secret" };
            // Only the last of MaxFailedLogins calls reports a lock; with a limit of 3, the
            // results are false, false, true, and that is the sequence the assertion below builds.
            var locked = Enumerable.Range(0, AuthService.MaxFailedLogins).Select(_ => service.LockUserIfNecessary(stored)).ToList();
            Assert.That(locked, Is.EqualTo(Enumerable.Repeat(false, AuthService.MaxFailedLogins - 1).Append(true)));
            // Locking a stored account writes it once through Edit, marked locked and with its
            // password cleared.
            users.Verify(u => u.Edit(It.Is<User>(x => x.UserId == 7 && x.IsUserLocked && x.Pass == null)), Times.Once);
            // CheckConseclusiveLogins answers false for the locked stored account, which the
            // message ties to its stored lock.
            Assert.That(service.CheckConseclusiveLogins(stored.Login), Is.False, "the stored lock holds it");

            // A user without a UserId, as a directory user is here, is never locked; its failures
            // only count toward holding it off.
            var directory = new User { Login = "sign-in-test-directory" };
            for (var i = 0; i < AuthService.MaxFailedLogins; i++)
            {
                // Before each of the first MaxFailedLogins failures the check still answers false,
                // and LockUserIfNecessary keeps returning false.
                Assert.That(service.CheckConseclusiveLogins(directory.Login), Is.False);
                Assert.That(service.LockUserIfNecessary(directory), Is.False);
            }

            // After MaxFailedLogins failures in a row the check turns true, so further attempts by
            // this login are held off.
            Assert.That(service.CheckConseclusiveLogins(directory.Login), Is.True);
            // An expiration one minute in the past is enough for ChangePasswordRequiredBy to give
            // PasswordExpired.
            Assert.That(service.ChangePasswordRequiredBy(new User { PasswordExpiration = DateTime.Now.AddMinutes(-1) }), Is.EqualTo(PasswordChangeReason.PasswordExpired));
        }

        /// <summary>
        /// Runs the filter in isolation: no routing, no MVC pipeline, only the attribute's
        /// OnAuthorization on a hand-built context.
        /// </summary>
        private static int? Authorize(UserRoles named, UserRoles held)
        {
            // Giving ClaimsIdentity an authentication type ("test") makes it authenticated, so the
            // result depends on the role claims alone.
            var user = new ClaimsPrincipal(new ClaimsIdentity(RequestUserService.GetRoleNames(held).Select(role => new Claim(ClaimTypes.Role, role)), "test"));
            var attribute = new RoleAuthorizationAttribute(named);
            // The attribute sits both in the action's filter descriptors and in the context's
            // filter list, as an attribute applied to an action does.
            var action = new ActionDescriptor { FilterDescriptors = new List<FilterDescriptor> { new FilterDescriptor(attribute, FilterScope.Action) } };
            var context = new AuthorizationFilterContext(new ActionContext(new DefaultHttpContext { User = user }, new RouteData(), action), new List<IFilterMetadata> { attribute });
            attribute.OnAuthorization(context);
            // OnAuthorization leaves Result null when it lets the caller through; a refusal sets a
            // StatusCodeResult whose code is returned.
            return (context.Result as StatusCodeResult)?.StatusCode;
        }
    }
}
