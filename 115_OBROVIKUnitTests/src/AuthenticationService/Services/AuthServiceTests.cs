/*
 * Unit test for looking up a user by login in the authentication service, using Moq and NUnit.
 * SetUp registers a mocked container so the service can resolve its user data access and logger
 * lazily. The test then records the login that reaches the data access mock and checks it.
 */
using System;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Service.Auth.Services;
using OBROVIK.UnitTests.Core.ExtensionsTests;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace OBROVIK.UnitTests.AuthenticationService.Services
{
    [TestFixture]
    public class AuthServiceTests
    {
        private Mock<IUsersDataAccess> _userDataAccess;
        private AuthService _authenticationService;

        [SetUp]
        public void SetUp()
        {
            var depMock = new Mock<IDependencyInjection>();
            IoC.CreateIoC(depMock.Object);

            _userDataAccess = new Mock<IUsersDataAccess>();
            // The users data access mock is never passed to the constructor, so the test depends
            // on the service fetching it through this lazy container lookup.
            depMock.Setup(o => o.GetLazy<IUsersDataAccess>()).Returns(new Lazy<IUsersDataAccess>(() => _userDataAccess.Object));
            var loggerMock = new Mock<ILogger<AuthService>>();
            depMock.Setup(o => o.GetLazy<ILogger<AuthService>>()).Returns(new Lazy<ILogger<AuthService>>(() => loggerMock.Object));
            var adUserServiceMock = new Mock<IAdUserService>();
            _authenticationService = new AuthService(adUserServiceMock.Object);
        }

        [Test]
        public void GetUserByUsername_CorrectUserName_DataAccessMethodIsCalledWithCorrectParameters()
        {
            var expectedUserName = "testUser";
            // Starting from an empty string makes the final assertion fail if the callback never
            // runs, because empty does not equal "testUser".
            string passedUserName = string.Empty;

            // A null login would not match this setup, so the callback would not fire and the
            // Verify below would fail.
            _userDataAccess.Setup(s => s.Get(It.IsNotNull<string>()))
                .Callback<string>(x => passedUserName = x)
                .Returns(new User());

            _authenticationService.GetUserByLogin(expectedUserName);
            _userDataAccess.Verify(s => s.Get(It.IsNotNull<string>()), Times.Once);
            ClassicAssert.AreEqual(expectedUserName, passedUserName);
        }
    }
}
