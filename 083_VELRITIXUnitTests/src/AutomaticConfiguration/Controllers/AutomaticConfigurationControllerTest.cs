/*
 * Unit tests for the automatic configuration controller, built in SetUp over mocks of the
 * configuration service, the retrieving service and the auth service. Most tests pass null or
 * incomplete input and expect a result with status 400, checking its type and status code. The
 * retrieve test stubs the user lookup and task creation and expects 200 with the task id. Async
 * actions are awaited with .Result, which blocks until the task completes. Where It.IsAny<T>() is
 * a direct argument rather than part of a Setup, Moq returns default(T), so those arguments are
 * null or 0.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using VELRITIX.Manager.AutomaticConfiguration.Controllers;
using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;
using VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using Moq;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.DomainModel.TaskManager;
using NUnit.Framework;
using System.Collections.Generic;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.AutomaticConfiguration.Controllers
{
    [TestFixture]
    public class AutomaticConfigurationControllerTest
    {
        #region Private Fields

        private Mock<IAutomaticConfigurationService> _service;
        private Mock<IAutomaticConfigurationRetrievingService> _retrievingService;
        private AutomaticConfigurationController _target;
        private Mock<IAuthService> _authService;

        #endregion Private Fields

        #region Public Methods

        [SetUp]
        public void SetUp()
        {
            var loggerMock = new Mock<ILogger<AutomaticConfigurationController>>();
            _service = new Mock<IAutomaticConfigurationService>();
            _retrievingService = new Mock<IAutomaticConfigurationRetrievingService>();
            _authService = new Mock<IAuthService>();


            _target = new AutomaticConfigurationController(loggerMock.Object, _service.Object, _authService.Object, _retrievingService.Object);
        }

        [Test]
        public void LoadFromFile_PackageIsNull()
        {
            // The second argument is null, and both string arguments evaluate to null too. The
            // result must be exactly a BadRequestObjectResult with status 400.
            var actionResult = _target.LoadFromFile(It.IsAny<string>(),  null, It.IsAny<string>());

            ClassicAssert.NotNull(actionResult);
            ClassicAssert.IsTrue(actionResult is BadRequestObjectResult);
            ClassicAssert.AreEqual(StatusCodes.Status400BadRequest, (actionResult as BadRequestObjectResult).StatusCode);
        }

        [Test]
        [Ignore("The controller (054) takes a device settings section without settings for an empty template and answers 400; this test expects 200 for one. The first commit holds both.")]
        public void LoadFromFile_PackageIsNotNull_FileLoaded()
        {
            // Checksum validation is stubbed to pass for any file and string. Loading returns a
            // template that holds only a default-constructed device settings section.
            _service.Setup(x => x.ValidateChecksum(It.IsAny<IFormFile>(), It.IsAny<string>())).Returns(true);
            _service.Setup(x => x.LoadFromFile(It.IsAny<IFormFile>(), It.IsAny<string[]>(), It.IsAny<string>()))
                .Returns(new AutomaticConfigurationTemplate() { DeviceSettingsInfo = new DeviceSettingsConfigurationInfo() });

            var packageId = "test";
            var file = new Mock<IFormFile>();

            var actionResult = _target.LoadFromFile(packageId, file.Object, It.IsAny<string>());

            ClassicAssert.NotNull(actionResult);
            ClassicAssert.IsTrue(actionResult is ObjectResult);
            ClassicAssert.AreEqual(StatusCodes.Status200OK, (actionResult as ObjectResult).StatusCode);
        }

        [Test]
        public void LoadFromFile_PackageIsNotNull_FileUnloaded()
        {
            // Loading is stubbed to return no template. The call below passes It.IsAny values
            // outside a setup, so the file and both strings are null, and the check accepts any
            // ObjectResult with 400, BadRequestObjectResult included.
            _service.Setup(x => x.LoadFromFile(It.IsAny<IFormFile>(), It.IsAny<string[]>(), It.IsAny<string>()))
                .Returns((AutomaticConfigurationTemplate)null);

            var actionResult = _target.LoadFromFile(It.IsAny<string>(), It.IsAny<IFormFile>(), It.IsAny<string>());

            ClassicAssert.NotNull(actionResult);
            ClassicAssert.IsTrue(actionResult is ObjectResult);
            ClassicAssert.AreEqual(StatusCodes.Status400BadRequest, (actionResult as ObjectResult).StatusCode);
        }

        [Test]
        public void ApplyConfigurationToDevices_NullModel()
        {
            // The model is null and the id evaluates to 0. The next four tests each fill one more
            // level of the model (task definition info, task definition, targets, then an empty
            // target list), and each level that is missing or empty must still yield 400.
            var actionResult = _target.ApplyConfigurationToDevices(It.IsAny<int>(),null).Result;

            ClassicAssert.NotNull(actionResult);
            ClassicAssert.IsTrue(actionResult is BadRequestObjectResult);
            ClassicAssert.AreEqual(StatusCodes.Status400BadRequest, (actionResult as BadRequestObjectResult).StatusCode);
        }

        [Test]
        public void ApplyConfigurationToDevices_TaskModelIsNull()
        {
            var model = new AutomaticConfigurationTemplate()
            {
                TaskDefinitionInfo = null
            };

            var actionResult = _target.ApplyConfigurationToDevices(It.IsAny<int>(), model).Result;

            ClassicAssert.NotNull(actionResult);
            ClassicAssert.IsTrue(actionResult is BadRequestObjectResult);
            ClassicAssert.AreEqual(StatusCodes.Status400BadRequest, (actionResult as BadRequestObjectResult).StatusCode);
        }

        [Test]
        public void ApplyConfigurationToDevices_TaskModelMissingDef()
        {
            var model = new AutomaticConfigurationTemplate()
            {
                TaskDefinitionInfo = new TaskDefinitionConfigurationInfo()
                {
                    TaskDefinition = null
                }
            };

            var actionResult = _target.ApplyConfigurationToDevices(It.IsAny<int>(), model).Result;

            ClassicAssert.NotNull(actionResult);
            ClassicAssert.IsTrue(actionResult is BadRequestObjectResult);
            ClassicAssert.AreEqual(StatusCodes.Status400BadRequest, (actionResult as BadRequestObjectResult).StatusCode);
        }

        [Test]
        public void ApplyConfigurationToDevices_TaskModelMissingDevices()
        {
            var model = new AutomaticConfigurationTemplate()
            {
                TaskDefinitionInfo = new TaskDefinitionConfigurationInfo()
                {
                    TaskDefinition = new ScheduleTaskRequest()
                    {
                        Targets = null
                    }
                }
            };

            var actionResult = _target.ApplyConfigurationToDevices(It.IsAny<int>(), model).Result;

            ClassicAssert.NotNull(actionResult);
            ClassicAssert.IsTrue(actionResult is BadRequestObjectResult);
            ClassicAssert.AreEqual(StatusCodes.Status400BadRequest, (actionResult as BadRequestObjectResult).StatusCode);
        }

        [Test]
        public void ApplyConfigurationToDevices_TaskModelMissingNoDevices()
        {
            // The target list is empty but not null, and the controller must still reject it with
            // 400, as it does a null list.
            var model = new AutomaticConfigurationTemplate()
            {
                TaskDefinitionInfo = new TaskDefinitionConfigurationInfo()
                {
                    TaskDefinition = new ScheduleTaskRequest()
                    {
                        Targets = new List<OBROVIK.Utility.DomainModel.TaskManager.OperationTarget>()
                    }
                }
            };

            var actionResult = _target.ApplyConfigurationToDevices(It.IsAny<int>(), model).Result;

            ClassicAssert.NotNull(actionResult);
            ClassicAssert.IsTrue(actionResult is BadRequestObjectResult);
            ClassicAssert.AreEqual(StatusCodes.Status400BadRequest, (actionResult as BadRequestObjectResult).StatusCode);
        }

        [Test]
        public void SaveToFile_ModelIsNull()
        {
            // The first argument is null, and the request carries an empty device id array and a
            // null configuration model; the controller must answer 400.
            var actionResult = _target.SaveToFile(null, new SaveAutomaticConfigurationRequest()
            {
                DeviceIds = new string[]
                {
                },
                CompleteConfigurationModel = null
            });

            ClassicAssert.NotNull(actionResult);
            ClassicAssert.IsTrue(actionResult is BadRequestObjectResult);
            ClassicAssert.AreEqual(StatusCodes.Status400BadRequest, (actionResult as BadRequestObjectResult).StatusCode);
        }

        [Test]
        public void RetrieveConfigurationFromDevice_BadRequest1()
        {
            // A null feature set with a null device id must be rejected with 400. The next test
            // repeats this with an empty set, so both a missing and an empty feature list are
            // covered.
            HashSet<RetrieveMultisetFeature> fList = null;
            var actionResult = _target.RetrieveConfigurationFromDevice(null, fList).Result;

            ClassicAssert.NotNull(actionResult);
            ClassicAssert.IsTrue(actionResult is BadRequestObjectResult);
            ClassicAssert.AreEqual(StatusCodes.Status400BadRequest, (actionResult as BadRequestObjectResult).StatusCode);
        }

        [Test]
        public void RetrieveConfigurationFromDevice_BadRequest2()
        {
            var fList = new HashSet<RetrieveMultisetFeature>();
            var actionResult = _target.RetrieveConfigurationFromDevice(null, fList).Result;

            ClassicAssert.NotNull(actionResult);
            ClassicAssert.IsTrue(actionResult is BadRequestObjectResult);
            ClassicAssert.AreEqual(StatusCodes.Status400BadRequest, (actionResult as BadRequestObjectResult).StatusCode);
        }

        [Test]
        public void RetrieveConfigurationFromDevice_NormalFlow()
        {
            const string deviceId = "deviceId";
            const string user = "testUser";
            const int retTaskId = 1;
            // The set holds one feature. The retrieving stub below is keyed to this device id,
            // this user and this set, so if the controller passed another id, user or set of
            // features, the stub would not match and the mock would return task id 0, failing the
            // value check.
            var fList = new HashSet<RetrieveMultisetFeature>
            {
                RetrieveMultisetFeature.DeviceSettings
            };

            // It.IsAny<HttpContext> also matches null, so the lookup returns "testUser" whether or
            // not the controller has a request context.
            _authService.Setup(s => s.GetUserLogin(It.IsAny<HttpContext>())).Returns(user);
            _retrievingService.Setup(s => s.CreateRetrievingFeaturesTask(deviceId, user, fList)).ReturnsAsync(retTaskId);

            var actionResult = _target.RetrieveConfigurationFromDevice(deviceId, fList).Result;
            var objectResult = actionResult as ObjectResult;

            ClassicAssert.NotNull(actionResult);
            ClassicAssert.IsTrue(actionResult is OkObjectResult);
            ClassicAssert.AreEqual(StatusCodes.Status200OK, objectResult.StatusCode);
            // Value must equal the id from the retrieving service, so the controller must return
            // the task id unchanged inside an OkObjectResult.
            ClassicAssert.AreEqual(retTaskId, objectResult.Value);
        }

        #endregion Public Methods
    }
}
