/*
 * Unit tests for the users service controller. Before each test, SetUp builds new mocks for the
 * user service, audit log manager, logger and memory cache, and passes them into a new controller.
 * Each test stubs only the IUserService calls it needs, then invokes one controller action. It
 * then checks the type of the returned action result and, where relevant, its value. The audit
 * log, logger and cache mocks get no setups, so any call the controller makes on them returns
 * Moq's loose defaults.
 */
using VELRITIX.UnitTests;
namespace OBROVIK.UnitTests.Users.Controller
{
    using System.Collections.Generic;

    using Microsoft.AspNetCore.Mvc;
    using Microsoft.Extensions.Caching.Memory;
    using Microsoft.Extensions.Logging;

    using Moq;

    using OBROVIK.DataAccess.Data.Users.Models;
    using OBROVIK.Service.Users.Controllers;
    using OBROVIK.Service.Users.Service;
    using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
    using OBROVIK.Utility.DomainModel.Users;
    using OBROVIK.Utility.DomainModel.Users.Enums;

    using NUnit.Framework;
    using NUnit.Framework.Legacy;

    /// <summary>
    /// Tests users service controller.
    /// </summary>
    public class UserServiceControllerTests
    {
        /// <summary>
        /// These fields are replaced in every SetUp run, so stubs configured in one test never
        /// carry into the next.
        /// </summary>
        private Mock<IAuditLogManager> auditLogManager;
        private Mock<IUserService> userService;
        private Mock<ILogger<UsersServiceController>> logger;

        private UsersServiceController usersServiceController;

        private MockControllerContext mockControllerContext;

        /// <summary>
        /// Setup test entities.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            this.auditLogManager = new Mock<IAuditLogManager>();
            this.userService = new Mock<IUserService>();
            this.logger = new Mock<ILogger<UsersServiceController>>();
            // The cache mock is kept local because no test configures or inspects it; it only
            // satisfies the controller's constructor.
            var memoryCache = new Mock<IMemoryCache>();

            this.usersServiceController = new UsersServiceController(this.userService.Object, this.auditLogManager.Object, this.logger.Object, memoryCache.Object);

            // Built after the controller because the context helper takes the controller instance
            // as its argument.
            this.mockControllerContext = new MockControllerContext(this.usersServiceController);
        }

        /// <summary>
        /// Test to read all users.
        /// </summary>
        [Test]
        public void TestGetUsers_TestGetIsReturnsUsers()
        {
            // Arrange.
            var user1 = new User
            {
                Login = "admin",
                Pass = "password",
                Role = UserRoles.Admin,
                EmailAddress = "test@mail.com"
            };

            var user2 = new User
            {
                Login = "user",
                Pass = "password",
                Role = UserRoles.User,
                EmailAddress = "test@mail.com"
            };

            var users = new List<User>
            {
                user1,
                user2
            };

            // The stub returns this exact list instance, so the assertion below checks that the
            // controller hands the service's data back as the response value.
            this.userService.Setup(x => x.GetUsers())
                .Returns(users);
            // Act.
            var result = this.usersServiceController.GetUsers();

            // Assert.
            ClassicAssert.NotNull(result);

            // OkObjectResult and BadRequestObjectResult both derive from ObjectResult, so this
            // check accepts any object-carrying result, not only a 200.
            ClassicAssert.IsTrue(result is ObjectResult);

            var objectResult = result as ObjectResult;

            // NUnit compares lists element by element, and the cast throws InvalidCastException if
            // the controller wraps the users in a different collection type.
            ClassicAssert.AreEqual(users, (List<User>)objectResult.Value);
        }

        /// <summary>
        /// Test to read user by user id.
        /// </summary>
        [Test]
        public void TestGetUserById_TestGetIsReturnsUser()
        {
            // Arrange.
            var user1 = new User
            {
                Login = "admin",
                Pass = "password",
                Role = UserRoles.Admin,
                EmailAddress = "test@mail.com"
            };

            // It.IsAny<int> matches id 1 as well as any other id, so this test does not verify
            // that the id is forwarded unchanged.
            this.userService.Setup(x => x.GetUserById(It.IsAny<int>()))
                .Returns(user1);
            // Act.
            var result = this.usersServiceController.GetUser(1);

            // Assert.
            ClassicAssert.NotNull(result);

            ClassicAssert.IsTrue(result is ObjectResult);

            var objectResult = result as ObjectResult;

            ClassicAssert.AreEqual(user1, (User)objectResult.Value);
        }
        /// <summary>
        /// Test to read user by user id.
        /// </summary>
        [Test]
        public void TestGetUserById_TestGetIsReturnsNotFoundResult()
        {
            // Arrange.
            User user = null;

            // A null user from the service is the case expected to produce a not-found response.
            this.userService.Setup(x => x.GetUserById(It.IsAny<int>()))
                .Returns(user);
            // Act.
            var result = this.usersServiceController.GetUser(1);

            // Assert.
            ClassicAssert.NotNull(result);

            // NotFoundObjectResult does not derive from NotFoundResult, so returning NotFound with
            // a body would fail this check.
            ClassicAssert.IsTrue(result is NotFoundResult);
        }

        /// <summary>
        /// Test to create user.
        /// </summary>
        [Test]
        public void TestCreateUser_TestGetIsReturnsUserId()
        {
            // Arrange.
            var user = new User
            {
                Login = "user",
                Pass = "password",
                Role = UserRoles.User,
                EmailAddress = "test@mail.com"
            };

            // It.IsNotNull<string> matches only when the controller passes a non-null login; for a
            // null argument the loose mock would still return false.
            this.userService.Setup(x => x.IsUserExist(It.IsNotNull<string>(), It.IsAny<int?>()))
                .Returns(false);

            this.userService.Setup(x => x.IsMaxUserCountReached())
                .Returns(false);

            // Returns 2 as the new id, so the value asserted below can be traced back to this
            // stub.
            this.userService.Setup(x => x.CreateUser(It.IsAny<User>()))
                .Returns(2);
            // Act.
            var result = this.usersServiceController.CreateUser(user);

            // Assert.
            ClassicAssert.NotNull(result);

            ClassicAssert.IsTrue(result is ObjectResult);

            var objectResult = result as ObjectResult;

            // Confirms the id is returned as a bare boxed int and not wrapped in another object.
            ClassicAssert.IsTrue(objectResult.Value is int);

            // The as int? unboxes the value; a non-int value would give null and fail the
            // comparison with 2.
            ClassicAssert.IsTrue((objectResult.Value as int?) == 2);
        }

        /// <summary>
        /// Test to create user when max user count is reached.
        /// </summary>
        [Test]
        public void TestCreateUser_TestGetIsFailsUsersMaxCountReached()
        {
            // Arrange.
            var user = new User
            {
                Login = "user",
                Pass = "password",
                Role = UserRoles.User,
                EmailAddress = "test@mail.com"
            };

            this.userService.Setup(x => x.IsUserExist(It.IsNotNull<string>(), It.IsAny<int?>()))
                .Returns(false);

            // This is the only setup that differs from the success test: true here is expected to
            // turn the same request into a bad request.
            this.userService.Setup(x => x.IsMaxUserCountReached())
                .Returns(true);

            this.userService.Setup(x => x.CreateUser(It.IsAny<User>()))
                .Returns(2);
            // Act.
            var result = this.usersServiceController.CreateUser(user);

            // Assert.
            ClassicAssert.NotNull(result);

            // BadRequestObjectResult is itself an ObjectResult, so this narrower check is what
            // tells this outcome apart from the success path, where CreateUser would return 2.
            ClassicAssert.IsTrue(result is BadRequestObjectResult);
        }

        /// <summary>
        /// Test to create user that already exists.
        /// </summary>
        [Test]
        public void TestCreateUser_TestGetIsFailsUserExist()
        {
            // Arrange.
            var user = new User
            {
                Login = "user",
                Pass = "password",
                Role = UserRoles.User,
                EmailAddress = "test@mail.com"
            };

            // The duplicate-user case: the existence check returns true while the count limit is
            // not reached, isolating the existence rule.
            this.userService.Setup(x => x.IsUserExist(It.IsNotNull<string>(), It.IsAny<int?>()))
                .Returns(true);

            this.userService.Setup(x => x.IsMaxUserCountReached())
                .Returns(false);

            this.userService.Setup(x => x.CreateUser(It.IsAny<User>()))
                .Returns(2);
            // Act.
            var result = this.usersServiceController.CreateUser(user);

            // Assert.
            ClassicAssert.NotNull(result);

            ClassicAssert.IsTrue(result is BadRequestObjectResult);
        }

        /// <summary>
        /// Test to update user.
        /// </summary>
        [Test]
        public void TestUpdateUser_OkResult()
        {
            // Arrange.
            var user1 = new User
            {
                Login = "user",
                Pass = "password",
                Role = UserRoles.User,
                EmailAddress = "test@mail.com"
            };

            // The stored user returned by id has the same login as the update, and the test
            // expects success even though IsUserExist reports true.
            this.userService.Setup(x => x.GetUserById(It.IsAny<int>()))
                .Returns(new User { Login = user1.Login });

            this.userService.Setup(x => x.IsUserExist(It.IsNotNull<string>(), It.IsAny<int?>()))
                .Returns(true);
            // Act.
            var result = this.usersServiceController.Update(user1);

            // Assert.
            ClassicAssert.NotNull(result);

            // OkResult carries no body; an Ok(value) response is an OkObjectResult, which does not
            // derive from OkResult and would fail here.
            ClassicAssert.IsTrue(result is OkResult);
        }

        /// <summary>
        /// Test to delete by id.
        /// </summary>
        [Test]
        public void TestDeleteUser_OkResult()
        {
            // Arrange.
            int[] ids = { 2, 3, 4, 5 };

            // An empty list of removed users is enough for the controller to answer with a plain
            // OK for ids 2 to 5.
            this.userService.Setup(x => x.DeleteUsers(It.IsAny<int[]>()))
                .Returns(new List<UserBaseInfo>());
            // Act.
            var result = this.usersServiceController.Delete(ids);

            // Assert.
            ClassicAssert.NotNull(result);

            ClassicAssert.IsTrue(result is OkResult);
        }

        /// <summary>
        /// Test IsMaxUserCountReached.
        /// </summary>
        [Test]
        public void TestIsMaxUserCountReached_OkObjectResult()
        {
            // Arrange.
            this.userService.Setup(x => x.IsMaxUserCountReached())
                .Returns(false);
            // Act.
            var result = this.usersServiceController.IsMaxUserCountReached();

            // Assert.
            ClassicAssert.NotNull(result);

            // Only the result type is checked; the boolean payload from the stub is not asserted.
            ClassicAssert.IsTrue(result is OkObjectResult);
        }

        /// <summary>
        /// Test IsUserExist.
        /// </summary>
        [Test]
        public void TestIsUserExist_OkObjectResult()
        {
            // Arrange.
            this.userService.Setup(x => x.IsUserExist(It.IsNotNull<string>(), It.IsAny<int?>()))
                .Returns(true);

            // Only UserName is set; the non-null "admin" satisfies the It.IsNotNull<string>
            // matcher, while the int? argument matches any value, including null.
            var errortExist = new IsUserExistRequest();
            errortExist.UserName = "admin";

            // Act.
            var result = this.usersServiceController.IsUserExist(errortExist);

            // Assert.
            ClassicAssert.NotNull(result);

            ClassicAssert.IsTrue(result is OkObjectResult);
        }
    }
}
