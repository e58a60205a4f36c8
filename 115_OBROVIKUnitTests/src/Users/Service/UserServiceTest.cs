/*
 * Runs NUnit tests against UserService, with Moq mocks standing in for the user data layer, the
 * security service that supplies the password policy, and the application settings. Before every
 * test, SetUp builds fresh mocks, installs a mocked dependency-injection container through the IoC
 * entry point, and builds the service with only the data-access mock; in this file the security
 * service is offered to it only through that container. Each CreateUser test sets what
 * GetPasswordPolicySettings returns. When creation should succeed, the test makes Create return 2
 * and expects that number back from CreateUser. When it should fail, the test checks the exception
 * type and, for policy failures, the PasswordValidationError the exception carries.
 */
using VELRITIX.UnitTests;
using System;
using Microsoft.Extensions.Options;
using Moq;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Service.Users.Service;
using OBROVIK.Utility.Common.Validation;
using OBROVIK.Utility.Common.Validation.Enums;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace OBROVIK.UnitTests.Users.Service
{
    /// <summary>
    /// The mocks are instance fields that SetUp replaces before each test, so a setup made in one
    /// test never reaches the next.
    /// </summary>
    public class UserServiceTest
    {
        /// <summary>
        /// Stands in for the user store. Tests set up Create, Get, Edit and IsMaxUserCountReached
        /// as they need them. The mock is created without strict behaviour, so an unconfigured call
        /// returns the type's default, such as 0 for Create or null for Get.
        /// </summary>
        Mock<IUsersDataAccess> _dataAccessMock;
        /// <summary>
        /// Source of the password policy. Every CreateUser test sets up GetPasswordPolicySettings
        /// on it before calling the service, so each test chooses exactly which rules are switched
        /// on.
        /// </summary>
        Mock<ISystemSecurityService> _systemSecurityService;
        /// <summary>
        /// Options wrapper whose Value is fixed in SetUp to settings that name MSSQL as the
        /// database type; the container mock hands it out.
        /// </summary>
        Mock<IOptions<AppSettings>> _appSettingsOptions;

        /// <summary>
        /// The object under test. It is typed by its interface and rebuilt in SetUp around the
        /// current data-access mock.
        /// </summary>
        private IUserService _service;

        #region Support methos

        /// <summary>
        /// Runs before each test. It recreates every mock, reinstalls the container and builds a
        /// new service, in that order.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            _dataAccessMock = new Mock<IUsersDataAccess>();
            _systemSecurityService = new Mock<ISystemSecurityService>();


            // The settings object is built inline, and the only value it sets is the database
            // type, so any other settings field keeps the default that AppSettings gives it.
            _appSettingsOptions = new Mock<IOptions<AppSettings>>();
            _appSettingsOptions
                .Setup(x => x.Value)
                .Returns(
                    new AppSettings()
                    {
                        DatabaseSettings = new DatabaseSettings()
                        {
                            DatabaseType = DatabaseType.MSSQL
                        }
                    }
                    );


            // CreateIoC is called on the IoC type itself rather than on an instance, so the
            // container it receives is process-wide state. Calling it in every SetUp replaces
            // whatever container the previous test installed.
            Mock<IDependencyInjection> dependencyInjectionMock = new Mock<IDependencyInjection>();
            IoC.CreateIoC(dependencyInjectionMock.Object);

            // This setup is added after the mock was handed to CreateIoC. That still works because
            // Moq applies setups to the same object that was already passed along. Any code that
            // resolves IOptions<AppSettings> from the container gets the MSSQL options mock.
            dependencyInjectionMock
                .Setup(o => o
                .Get<IOptions<AppSettings>>())
                .Returns(_appSettingsOptions.Object);

            // The lambda reads the _systemSecurityService field only when the Lazy value is first
            // requested. At that point it returns the mock created at the start of this SetUp,
            // along with any GetPasswordPolicySettings setup the test added after SetUp finished.
            dependencyInjectionMock
                .Setup(o => o
                .GetLazy<ISystemSecurityService>())
                .Returns(new Lazy<ISystemSecurityService>(() => _systemSecurityService.Object));

            // The constructor receives only the data-access mock; the policy and settings mocks
            // are reachable only through the container configured above.
            _service = new UserService(_dataAccessMock.Object);

        }

        #endregion
        /// <summary>
        /// Basic creation case. The result proves only that the id given by Create is passed back
        /// out of CreateUser.
        /// </summary>
        [Test]
        public void TestCreateUser_RetunsInt()
        {
            User user = new User()
            {
                Login = "user",
                Pass = "password",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            // The method group GetDefaulSettings is passed to Returns as a factory, so it is
            // invoked on each call. The test expects the default policy to accept the
            // all-lowercase password "password".
            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(PasswordPolicySettings.GetDefaulSettings);
            // It.IsNotNull means the setup matches only when a non-null user reaches Create. If
            // the service passed null, the unconfigured default of 0 would come back and the
            // assertion would fail.
            this._dataAccessMock
                .Setup(x => x.Create(It.IsNotNull<User>()))
                .Returns(2);

            // IsTrue on an equality check gives no detail on failure. It only reports that the
            // value differed from 2, meaning either the user never reached Create or the result
            // was changed on the way out.
            ClassicAssert.IsTrue(this._service.CreateUser(user) == 2);
        }

        #region Password policy

        /// <summary>
        /// First of three empty-password cases. Each turns on more policy rules, and all expect the
        /// same exception type.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_13")]
        [Test]
        public void CreateUser_OnEmptyPassword1()
        {
            var user = new User()
            {
                Login = "user",
                Pass = String.Empty,
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    UpperCaseRequired = true
                });

            // An empty password is rejected with UserPasswordValidationException, not with the
            // PasswordPolicyNotSatisfiedException used for policy rules. Create is not set up here
            // and would return 0, so the test passes only if CreateUser throws.
            Assert.Throws<UserPasswordValidationException>(() => _service.CreateUser(user));
        }
        
        /// <summary>
        /// Same empty password, now with a minimum of one uppercase letter. The extra count setting
        /// must not change the exception type.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_13")]
        [Test]
        public void CreateUser_OnEmptyPassword2()
        {
            var user = new User()
            {
                Login = "user",
                Pass = String.Empty,
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    UpperCaseRequired = true,
                    MinUpperCaseNumber = 1
                });

            Assert.Throws<UserPasswordValidationException>(() => _service.CreateUser(user));
        }

        
        /// <summary>
        /// Adds the lowercase requirement to the uppercase rule and count. An empty password fails
        /// the same way whichever rules are switched on.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_13")]
        [Test]
        public void CreateUser_OnEmptyPassword3()
        {
            var user = new User()
            {
                Login = "user",
                Pass = String.Empty,
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    UpperCaseRequired = true,
                    MinUpperCaseNumber = 1,
                    LowerCaseRequired = true
                });

            Assert.Throws<UserPasswordValidationException>(() => _service.CreateUser(user));
        }

        /// <summary>
        /// A single non-Latin letter, checked under a policy that only asks for uppercase. The
        /// expected error is UnsupportedCharacters, not MissingUppercase.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_15")]
        [Test]
        public void CreateUser_OnPasswordWithUnsupportedCharacters1()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "Ф",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    UpperCaseRequired = true
                });

            var ex = Assert.Throws<PasswordPolicyNotSatisfiedException>(() => _service.CreateUser(user));
            // Every policy failure in this file throws the same exception type, so ex.Error is
            // what tells apart which rule failed.
            Assert.That(ex.Error, Is.EqualTo(PasswordValidationError.UnsupportedCharacters));
        }
        
        /// <summary>
        /// The password is made only of non-Latin capital letters. They are uppercase, yet the
        /// expected error is UnsupportedCharacters, so these letters must not satisfy the uppercase
        /// requirement.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_15")]
        [Test]
        public void CreateUser_OnPasswordWithUnsupportedCharacters2()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "ЦУПВАЫВПВЫА",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    UpperCaseRequired = true
                });

            var ex = Assert.Throws<PasswordPolicyNotSatisfiedException>(() => _service.CreateUser(user));
            Assert.That(ex.Error, Is.EqualTo(PasswordValidationError.UnsupportedCharacters));
        }
        
        /// <summary>
        /// A non-Latin script that has no letter case. Again the expected error is
        /// UnsupportedCharacters rather than MissingUppercase.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_15")]
        [Test]
        public void CreateUser_OnPasswordWithUnsupportedCharacters3()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "ザダロフ",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    UpperCaseRequired = true
                });

            var ex = Assert.Throws<PasswordPolicyNotSatisfiedException>(() => _service.CreateUser(user));
            Assert.That(ex.Error, Is.EqualTo(PasswordValidationError.UnsupportedCharacters));
        }

        /// <summary>
        /// With UsePolicy false, an empty password is still rejected with
        /// UserPasswordValidationException. Turning the policy off does not remove the non-empty
        /// rule.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_16")]
        [Test]
        public void CreateUser_OnEmptyPasswordWithDisabledPolicy()
        {
            var user = new User()
            {
                Login = "user",
                Pass = String.Empty,
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };


            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = false
                });


            Assert.Throws<UserPasswordValidationException>(() => _service.CreateUser(user));
        }

        /// <summary>
        /// Turning the policy off does not remove the character-set check either: the same
        /// non-Latin password still fails with UnsupportedCharacters.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_16")]
        [Test]
        public void CreateUser_OnUnsupportedPasswordWithDisabledPolicy()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "ザダロフ",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };


            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = false
                });


            var ex = Assert.Throws<PasswordPolicyNotSatisfiedException>(() => _service.CreateUser(user));
            Assert.That(ex.Error, Is.EqualTo(PasswordValidationError.UnsupportedCharacters));
        }

        /// <summary>
        /// With the policy off, "test" has no uppercase letter, digit or symbol and still reaches
        /// Create. Composition rules apply only while UsePolicy is true.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_16")]
        [Test]
        public void CreateUser_OnValidPasswordWithDisabledPolicy()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "test",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };


            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = false
                });

            this._dataAccessMock
                .Setup(x => x.Create(It.IsNotNull<User>()))
                .Returns(2);


            ClassicAssert.IsTrue(this._service.CreateUser(user) == 2);
        }

        /// <summary>
        /// Lower boundary case: "A" has exactly one uppercase letter against MinUpperCaseNumber 1,
        /// and reaching the minimum is enough.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_14")]
        [OBROVIKTestCaseId("OBROVIK-1816_18")]
        [Test]
        public void CreateUser_OnValidUppercase1()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "A",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    UpperCaseRequired = true,
                    MinUpperCaseNumber = 1
                });

            this._dataAccessMock
                .Setup(x => x.Create(It.IsNotNull<User>()))
                .Returns(2);


            ClassicAssert.IsTrue(this._service.CreateUser(user) == 2);
        }

        /// <summary>
        /// "aAaAaA" holds 3 uppercase letters against a minimum of 3, so meeting the minimum
        /// exactly passes. Its lowercase letters are allowed because no lowercase rule is set.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_18")]
        [OBROVIKTestCaseId("OBROVIK-1816_14")]
        [Test]
        public void CreateUser_OnValidUppercase2()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "aAaAaA",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    UpperCaseRequired = true,
                    MinUpperCaseNumber = 3
                });

            this._dataAccessMock
                .Setup(x => x.Create(It.IsNotNull<User>()))
                .Returns(2);


            ClassicAssert.IsTrue(this._service.CreateUser(user) == 2);
        }

        /// <summary>
        /// "aAaAaAaAaAaAaAaA" holds 8 uppercase letters, above the minimum of 5, so going over the
        /// minimum also passes.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_18")]
        [OBROVIKTestCaseId("OBROVIK-1816_14")]
        [Test]
        public void CreateUser_OnValidUppercase3()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "aAaAaAaAaAaAaAaA",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    UpperCaseRequired = true,
                    MinUpperCaseNumber = 5
                });

            this._dataAccessMock
                .Setup(x => x.Create(It.IsNotNull<User>()))
                .Returns(2);


            ClassicAssert.IsTrue(this._service.CreateUser(user) == 2);
        }

        /// <summary>
        /// UpperCaseRequired is set but MinUpperCaseNumber is not, and "withoutupper" has 0
        /// uppercase letters. Zero is not enough even when no minimum count is given.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_17")]
        [OBROVIKTestCaseId("OBROVIK-1816_25")]
        [OBROVIKTestCaseId("OBROVIK-1816_26")]
        [Test]
        public void CreateUser_OnMissingUppercase1()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "withoutupper",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    UpperCaseRequired = true
                });

            // The error is MissingUppercase and not UnsupportedCharacters, because plain Latin
            // lowercase letters pass the character-set check.
            var ex = Assert.Throws<PasswordPolicyNotSatisfiedException>(() => _service.CreateUser(user));
            Assert.That(ex.Error, Is.EqualTo(PasswordValidationError.MissingUppercase));
        }
        
        /// <summary>
        /// "without3upperAA" has 2 uppercase letters (the digit 3 is not one), which is one short
        /// of the minimum of 3. A password that has some uppercase letters can still fail on the
        /// count.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_17")]
        [OBROVIKTestCaseId("OBROVIK-1816_25")]
        [OBROVIKTestCaseId("OBROVIK-1816_26")]
        [Test]
        public void CreateUser_OnMissingUppercase2()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "without3upperAA",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    UpperCaseRequired = true,
                    MinUpperCaseNumber = 3
                });

            var ex = Assert.Throws<PasswordPolicyNotSatisfiedException>(() => _service.CreateUser(user));
            Assert.That(ex.Error, Is.EqualTo(PasswordValidationError.MissingUppercase));
        }
        
        /// <summary>
        /// "withoutmaxupperAAAA" has 4 uppercase letters against a minimum of 5, so it fails by
        /// one. Together with the two passing boundary cases, this shows the count must be at least
        /// the minimum.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_17")]
        [OBROVIKTestCaseId("OBROVIK-1816_25")]
        [OBROVIKTestCaseId("OBROVIK-1816_26")]
        [Test]
        public void CreateUser_OnMissingUppercase3()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "withoutmaxupperAAAA",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    UpperCaseRequired = true,
                    MinUpperCaseNumber = 5
                });

            var ex = Assert.Throws<PasswordPolicyNotSatisfiedException>(() => _service.CreateUser(user));
            Assert.That(ex.Error, Is.EqualTo(PasswordValidationError.MissingUppercase));
        }
        
        
        /// <summary>
        /// "AAA" has no lowercase letter while LowerCaseRequired is set, which gives
        /// MissingLowercase.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_19")]
        [OBROVIKTestCaseId("OBROVIK-1816_27")]
        [Test]
        public void CreateUser_OnMissingLowercase1()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "AAA",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    LowerCaseRequired = true
                });

            var ex = Assert.Throws<PasswordPolicyNotSatisfiedException>(() => _service.CreateUser(user));
            Assert.That(ex.Error, Is.EqualTo(PasswordValidationError.MissingLowercase));
        }
        
        /// <summary>
        /// "A!@#1" mixes an uppercase letter, symbols and a digit but has 0 lowercase letters. None
        /// of those other classes counts toward the lowercase requirement.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_19")]
        [OBROVIKTestCaseId("OBROVIK-1816_27")]
        [Test]
        public void CreateUser_OnMissingLowercase2()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "A!@#1",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    LowerCaseRequired = true
                });

            var ex = Assert.Throws<PasswordPolicyNotSatisfiedException>(() => _service.CreateUser(user));
            Assert.That(ex.Error, Is.EqualTo(PasswordValidationError.MissingLowercase));
        }
        
        /// <summary>
        /// "aaa" has 3 lowercase letters against MinLowerCaseNumber 5, so a password made only of
        /// lowercase letters can still fail on the count.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_19")]
        [OBROVIKTestCaseId("OBROVIK-1816_27")]
        [Test]
        public void CreateUser_OnMissingLowercase3()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "aaa",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    LowerCaseRequired = true,
                    MinLowerCaseNumber = 5
                });

            var ex = Assert.Throws<PasswordPolicyNotSatisfiedException>(() => _service.CreateUser(user));
            Assert.That(ex.Error, Is.EqualTo(PasswordValidationError.MissingLowercase));
        }

        
        /// <summary>
        /// "a" passes with LowerCaseRequired and no minimum set, so one lowercase letter is enough
        /// when MinLowerCaseNumber is left unset.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_20")]
        [OBROVIKTestCaseId("OBROVIK-1816_28")]
        [Test]
        public void CreateUser_OnValidLowerCase1()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "a",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    LowerCaseRequired = true
                });

            this._dataAccessMock
                .Setup(x => x.Create(It.IsNotNull<User>()))
                .Returns(2);


            ClassicAssert.IsTrue(this._service.CreateUser(user) == 2);
        }
        
        /// <summary>
        /// "aaa" has 3 lowercase letters against a minimum of 3, so meeting the minimum exactly
        /// passes.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_20")]
        [OBROVIKTestCaseId("OBROVIK-1816_28")]
        [Test]
        public void CreateUser_OnValidLowerCase2()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "aaa",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    LowerCaseRequired = true,
                    MinLowerCaseNumber = 3
                });

            this._dataAccessMock
                .Setup(x => x.Create(It.IsNotNull<User>()))
                .Returns(2);


            ClassicAssert.IsTrue(this._service.CreateUser(user) == 2);
        }
        
        /// <summary>
        /// "aaaaa" has 5 lowercase letters against a minimum of 5, the same boundary at a higher
        /// count.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_20")]
        [OBROVIKTestCaseId("OBROVIK-1816_28")]
        [Test]
        public void CreateUser_OnValidLowerCase3()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "aaaaa",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    LowerCaseRequired = true,
                    MinLowerCaseNumber = 5
                });

            this._dataAccessMock
                .Setup(x => x.Create(It.IsNotNull<User>()))
                .Returns(2);


            ClassicAssert.IsTrue(this._service.CreateUser(user) == 2);
        }


        /// <summary>
        /// "aaa" has no digit while NumberRequired is set, which gives MissingNumbers.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_21")]
        [OBROVIKTestCaseId("OBROVIK-1816_29")]
        [Test]
        public void CreateUser_OnMissingNumbers1()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "aaa",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    NumberRequired = true
                });

            var ex = Assert.Throws<PasswordPolicyNotSatisfiedException>(() => _service.CreateUser(user));
            Assert.That(ex.Error, Is.EqualTo(PasswordValidationError.MissingNumbers));
        }
        
        /// <summary>
        /// "A!@#a" covers the uppercase, lowercase and symbol classes but has 0 digits, so the
        /// other classes do not stand in for a number.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_21")]
        [OBROVIKTestCaseId("OBROVIK-1816_29")]
        [Test]
        public void CreateUser_OnMissingNumbers2()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "A!@#a",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    NumberRequired = true
                });

            var ex = Assert.Throws<PasswordPolicyNotSatisfiedException>(() => _service.CreateUser(user));
            Assert.That(ex.Error, Is.EqualTo(PasswordValidationError.MissingNumbers));
        }
        
        /// <summary>
        /// "123" has 3 digits, two short of MinDigitsNumber 5. A password made only of digits still
        /// fails on the count.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_21")]
        [OBROVIKTestCaseId("OBROVIK-1816_29")]
        [Test]
        public void CreateUser_OnMissingNumbers3()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "123",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    NumberRequired = true,
                    MinDigitsNumber = 5
                });

            var ex = Assert.Throws<PasswordPolicyNotSatisfiedException>(() => _service.CreateUser(user));
            Assert.That(ex.Error, Is.EqualTo(PasswordValidationError.MissingNumbers));
        }

        /// <summary>
        /// A single digit passes when NumberRequired is set and no minimum is given.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_22")]
        [OBROVIKTestCaseId("OBROVIK-1816_30")]
        [Test]
        public void CreateUser_OnValidNumbers1()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "1",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    NumberRequired = true
                });

            this._dataAccessMock
                .Setup(x => x.Create(It.IsNotNull<User>()))
                .Returns(2);


            ClassicAssert.IsTrue(this._service.CreateUser(user) == 2);
        }
        
        /// <summary>
        /// "123" has 3 digits against a minimum of 3, so meeting the minimum exactly passes.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_22")]
        [OBROVIKTestCaseId("OBROVIK-1816_30")]
        [Test]
        public void CreateUser_OnValidNumbers2()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "123",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    NumberRequired = true,
                    MinDigitsNumber = 3
                });

            this._dataAccessMock
                .Setup(x => x.Create(It.IsNotNull<User>()))
                .Returns(2);


            ClassicAssert.IsTrue(this._service.CreateUser(user) == 2);
        }
        
        /// <summary>
        /// "12345" has 5 digits against a minimum of 5, the same boundary at a higher count.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_22")]
        [OBROVIKTestCaseId("OBROVIK-1816_30")]
        [Test]
        public void CreateUser_OnValidNumbers3()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "12345",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    NumberRequired = true,
                    MinDigitsNumber = 5
                });

            this._dataAccessMock
                .Setup(x => x.Create(It.IsNotNull<User>()))
                .Returns(2);


            ClassicAssert.IsTrue(this._service.CreateUser(user) == 2);
        }

        /// <summary>
        /// "asdqwe" has only lowercase letters and fails SymbolRequired with MissingSymbols.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_23")]
        [OBROVIKTestCaseId("OBROVIK-1816_31")]
        [Test]
        public void CreateUser_OnMissingSymbols1()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "asdqwe",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    SymbolRequired = true
                });

            var ex = Assert.Throws<PasswordPolicyNotSatisfiedException>(() => _service.CreateUser(user));
            Assert.That(ex.Error, Is.EqualTo(PasswordValidationError.MissingSymbols));
        }
        
        /// <summary>
        /// "asd123Q" has lowercase letters, digits and an uppercase letter but no symbol. Letters
        /// and digits do not count as symbols.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_23")]
        [OBROVIKTestCaseId("OBROVIK-1816_31")]
        [Test]
        public void CreateUser_OnMissingSymbols2()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "asd123Q",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    SymbolRequired = true
                });

            var ex = Assert.Throws<PasswordPolicyNotSatisfiedException>(() => _service.CreateUser(user));
            Assert.That(ex.Error, Is.EqualTo(PasswordValidationError.MissingSymbols));
        }
        
        /// <summary>
        /// "!@#" has 3 symbols against MinSymbolsNumber 5, so it fails on the count even though
        /// every character is a symbol.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_23")]
        [OBROVIKTestCaseId("OBROVIK-1816_31")]
        [Test]
        public void CreateUser_OnMissingSymbols3()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "!@#",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    SymbolRequired = true,
                    MinSymbolsNumber = 5
                });

            var ex = Assert.Throws<PasswordPolicyNotSatisfiedException>(() => _service.CreateUser(user));
            Assert.That(ex.Error, Is.EqualTo(PasswordValidationError.MissingSymbols));
        }

        /// <summary>
        /// A single "!" passes when SymbolRequired is set and no minimum is given.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_24")]
        [OBROVIKTestCaseId("OBROVIK-1816_32")]
        [Test]
        public void CreateUser_OnValidSymbols1()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "!",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    SymbolRequired = true
                });

            this._dataAccessMock
                .Setup(x => x.Create(It.IsNotNull<User>()))
                .Returns(2);


            ClassicAssert.IsTrue(this._service.CreateUser(user) == 2);
        }

        /// <summary>
        /// "!@#asd" has exactly 3 symbols against a minimum of 3. The three lowercase letters
        /// neither add to that count nor break the rule.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_24")]
        [OBROVIKTestCaseId("OBROVIK-1816_32")]
        [Test]
        public void CreateUser_OnValidSymbols2()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "!@#asd",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    SymbolRequired = true,
                    MinSymbolsNumber = 3
                });

            this._dataAccessMock
                .Setup(x => x.Create(It.IsNotNull<User>()))
                .Returns(2);


            ClassicAssert.IsTrue(this._service.CreateUser(user) == 2);
        }

        /// <summary>
        /// "!@#$%" has 5 symbols against a minimum of 5, so meeting the minimum exactly passes at a
        /// higher count.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-1816_24")]
        [OBROVIKTestCaseId("OBROVIK-1816_32")]
        [Test]
        public void CreateUser_OnValidSymbols3()
        {
            var user = new User()
            {
                Login = "user",
                Pass = "!@#$%",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._systemSecurityService
                .Setup(x => x.GetPasswordPolicySettings())
                .Returns(new PasswordPolicySettings()
                {
                    UsePolicy = true,
                    SymbolRequired = true,
                    MinSymbolsNumber = 5
                });

            this._dataAccessMock
                .Setup(x => x.Create(It.IsNotNull<User>()))
                .Returns(2);


            ClassicAssert.IsTrue(this._service.CreateUser(user) == 2);
        }
        #endregion

        /// <summary>
        /// Get is set up for any integer, so the result does not depend on the id 2 being passed
        /// through. The test expects GetUserById to hand back the user the data layer returned.
        /// </summary>
        [Test]
        public void TestGetUserById_RetunsUser()
        {
            User user = new User()
            {
                UserId = 2,
                Login = "user",
                Pass = "password",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com"
            };

            this._dataAccessMock
                .Setup(x => x.Get(It.IsAny<int>()))
                .Returns(user);

            User result = _service.GetUserById(2);
            ClassicAssert.AreEqual(user, result);
        }

        /// <summary>
        /// The data layer's answer is fixed to true, and the service is expected to report it
        /// unchanged.
        /// </summary>
        [Test]
        public void TestIsMaxUserCountReached_RetunsResult()
        {
            this._dataAccessMock
                .Setup(x => x.IsMaxUserCountReached())
                .Returns(true);
            ClassicAssert.IsTrue(_service.IsMaxUserCountReached());
        }

        [Test]
        public void TestIsUserExist_RetunsResult()
        {
            // The null is held in a variable typed User so that Returns picks the value overload.
            // A bare null literal would be ambiguous between Moq's value and factory overloads.
            User user = null;
            this._dataAccessMock
                .Setup(x => x.Get(It.IsNotNull<string>()))
                .Returns(user);

            // Any non-null login matches the setup, so "admin" is only a sample value. A null
            // result from the lookup by login must come out as false.
            ClassicAssert.IsFalse(_service.IsUserExist("admin"));
        }

        /// <summary>
        /// Get by id returns the same object that is being updated, and Edit returns 2. The test
        /// expects UpdateUser to turn that into true.
        /// </summary>
        [Test]
        public void TestUpdateUser_RetunsResult()
        {
            User user = new User()
            {
                UserId = 2,
                Login = "user",
                Pass = "password",
                Role = UserRoles.SuperUser,
                EmailAddress = "test@mail.com",
                PasswordExpiration = null
            };

            _dataAccessMock
                .Setup(x => x.Get(It.IsAny<int>()))
                .Returns(user);

            _dataAccessMock
                .Setup(x => x.Edit(It.IsNotNull<User>()))
                .Returns(2);

            // Only the boolean result is checked; the test does not verify how many times Get or
            // Edit were called, or with which arguments.
            ClassicAssert.IsTrue(_service.UpdateUser(user));
        }
    }
}
