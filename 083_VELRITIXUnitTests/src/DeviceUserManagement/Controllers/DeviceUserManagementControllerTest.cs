/*
 * NUnit tests for the Submit action of DeviceUserManagementController. Each test builds a
 * SubmitRequest for one device id, blocks on the returned task with .Result, casts the
 * IActionResult to a concrete result type and asserts on it. The Ignore attribute makes NUnit
 * report every test here as ignored without running it.
 */
using System.Collections.Generic;
using VELRITIX.Service.DeviceUsers.Controllers;
using VELRITIX.Service.DeviceUsers.Services.Abstract;
using VELRITIX.UnitTests.Helpers;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enum;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.DeviceUserManagement.Controllers
{
    [Ignore("The first commit holds no set-up for this fixture: the controller and the mocks are never assigned, so every test stops on a null controller")]
    [TestFixture]
    public class DeviceUserManagementControllerTest
    {
        /// <summary>
        /// Moq mocks of the request container, the service interface and the typed logger; the
        /// tests themselves touch only the controller field.
        /// </summary>
        Mock<OBROVIK.Worker.Base.RequestProcessing.Abstract.IRequestContainer> serviceContextAccessor;
        Mock<IDeviceUserManagementService> deviceUserManagementService;
        Mock<ILogger<DeviceUserManagementController>> logger;
        DeviceUserManagementController deviceUserManagementController;
        private MockControllerContext m_controllerContext;

        [Test]
        public void Submit_OnInvalidModel()
        {
            // The SubmitUserModel is left with no properties set, and no other part of the model
            // is filled, so this request is the invalid case.
            IActionResult result = deviceUserManagementController.Submit(new SubmitRequest
            {
                DeviceIds = new string[] { "PD_KYO1Q2W3E" },
                Model = new SubmitModel
                {
                    SubmitUserModel = new SubmitUserModel
                    {

                    }
                }
            }).Result;
            // The hard cast throws InvalidCastException if any other result type comes back, so
            // the test fails there instead of on the status-code comparison.
            ClassicAssert.AreEqual(400, ((BadRequestObjectResult)result).StatusCode);
        }
        [Test]
        public void Submit_SubmitAuthenticationSettings()
        {
            // Only the authentication-settings branch of SubmitModel is filled, and it is
            // scheduled to run immediately with an empty trigger definition.
            SubmitModel submitAuthenticationSettings = new SubmitModel()
            {
                SubmitAuthenticationSettings = new SubmitAuthenticationSettings
                {
                    DeviceAuthenticationSettings = new DeviceAuthenticationSettings
                    {
                        AuthenticationType = DeviceAuthenticationType.DomainSigninServices,
                        DefaultDomainNameIndex = 1,
                        DomainName = "testdomain.com",
                        DomainNames = new List<string>
                        {

                        },
                        KeyboardLogin = true,
                        LocalAuthorization = true,
                        GroupAuthorization = true,
                        NetworkUserProperties = new NetworkUserProperties
                        {
                            EmailAddress = "user@mail.com",
                            LdapAuthenticationType = LDAPAuthenticationType.SimpleBind,
                            LDAPEcryption = LDAPEncryption.None,
                            LDAPPortNumber = 1,
                            SearchTimeout = 60,
                            ObtainNetworkUserProperty = false
                        },
                        PasswordLoginType = PasswordLoginType.LocalThenNetwork,
                        ServerType = DeviceAuthenticationServerType.ActiveDirectory
                    }
                },
                TaskName = "Submit auth settings",
                Schedule = TaskTrigger.immediate,
                TriggerDefinition = new TriggerDefinition(),
                Description = string.Empty,
                IsNotified = true
            };
            // Uses the same single device id as the invalid-model test, so the two cases differ
            // only in the model.
            IActionResult result = deviceUserManagementController.Submit(new SubmitRequest
            {
                DeviceIds = new string[] { "PD_KYO1Q2W3E" },
                Model = submitAuthenticationSettings
            }).Result;
            // This checks the result's Value, not its StatusCode. Casting to ObjectResult accepts
            // any subclass such as OkObjectResult, and the boxed value must equal the int 50.
            ClassicAssert.AreEqual(50, ((ObjectResult)result).Value);
        }
    }
}
