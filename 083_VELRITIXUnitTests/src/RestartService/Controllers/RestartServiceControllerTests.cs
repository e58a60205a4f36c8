/*
 * Tests the restart endpoint's controller against a mocked restart service. The controller
 * receives a request container and a logger through its constructor, while the restart service
 * comes from the IoC mock's Get call. A valid definitions object flows through
 * ConvertToScheduleTaskRequest into ScheduleRestart, and the id that ScheduleRestart returns comes
 * back as the value of a 200 result. A null object, or one without a task name, yields a 400. Each
 * test blocks on the task returned by Restart through Result.
 */
using System.Collections.Generic;
using VELRITIX.Service.Restart.Controllers;
using VELRITIX.Service.Restart.Service.Abstract;
using VELRITIX.Utility.DomainModel.Restart;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.RestartService.Controllers
{
    [TestFixture]
    public class RestartServiceControllerTests
    {
        private RestartServiceController _restartServiceController;
        private Mock<IRestartService> _restartServiceMock;

        [SetUp]
        public void SetUp()
        {
            var requestContainerMock = new Mock<IRequestContainer>();
            var loggerMock = new Mock<ILogger<RestartServiceController>>();
            _restartServiceMock = new Mock<IRestartService>();
            var dependencyInjectionMock = new Mock<IDependencyInjection>();
            IoC.CreateIoC(dependencyInjectionMock.Object);
            // This is configured after CreateIoC has registered the mock, and Moq setups added
            // later still apply to the same mock object, so this service mock is what the
            // controller resolves.
            dependencyInjectionMock.Setup(o => o.Get<IRestartService>()).Returns(_restartServiceMock.Object);
            _restartServiceController = new RestartServiceController(requestContainerMock.Object, loggerMock.Object);
        }

        /// <summary>
        /// Runs once for a null argument and once per entry of invalidRestartDefinitions, which
        /// NUnit finds by this name string, so renaming that field breaks the source lookup.
        /// </summary>
        [Test]
        [TestCase(null)]
        [TestCaseSource("invalidRestartDefinitions")]
        public void Restart_InvalidRestartDefinitions_BadRequestResult(
            RestartDevicesDefinitions restartDefinitions)
        {
            // It.IsNotNull keeps this setup from matching the null case, so that case relies only
            // on the controller rejecting the input.
            _restartServiceMock.Setup(s => s.ConvertToScheduleTaskRequest(It.IsNotNull<RestartDevicesDefinitions>()))
                .Returns(new ScheduleTaskRequest());
            var result = _restartServiceController.Restart(restartDefinitions).Result;
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult).StatusCode);
        }

        [Test]
        public void Restart_ValidRestartDefinitions_OkResult()
        {
            var restartDefinitions = CreateValidRestartDefinitions();
            _restartServiceMock.Setup(s => s.ConvertToScheduleTaskRequest(It.IsNotNull<RestartDevicesDefinitions>()))
                .Returns(new ScheduleTaskRequest());
            var result = _restartServiceController.Restart(restartDefinitions).Result;
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is OkObjectResult);
            ClassicAssert.AreEqual(200, (result as OkObjectResult).StatusCode);
        }

        [Test]
        public void Restart_ValidRestartDefinitions_ServiceMethodsAreCalled()
        {
            var restartDefinitions = CreateValidRestartDefinitions();
            // ScheduleRestart has no setup here, because this test checks only that each service
            // method is called exactly once per request and not what it returns.
            _restartServiceMock.Setup(s => s.ConvertToScheduleTaskRequest(It.IsNotNull<RestartDevicesDefinitions>()))
                .Returns(new ScheduleTaskRequest());
            _ = _restartServiceController.Restart(restartDefinitions).Result;
            _restartServiceMock.Verify(s => s.ConvertToScheduleTaskRequest(It.IsNotNull<RestartDevicesDefinitions>()),
                Times.Once);
            _restartServiceMock.Verify(s => s.ScheduleRestart(It.IsAny<ScheduleTaskRequest>()), Times.Once);
        }

        [Test]
        public void Restart_ValidRestartDefinitions_CreateRestartDefinitionsCalledWithCorrectParameter()
        {
            RestartDevicesDefinitions capturedRestartDefinitions = null;
            var restartDefinitions = CreateValidRestartDefinitions();
            _restartServiceMock
                .Setup(s => s.ConvertToScheduleTaskRequest(It.IsNotNull<RestartDevicesDefinitions>()))
                .Callback<RestartDevicesDefinitions>(c => capturedRestartDefinitions = c)
                .Returns(new ScheduleTaskRequest());
            _ = _restartServiceController.Restart(restartDefinitions).Result;
            // Confirms that the object received by the controller is the one that reaches
            // ConvertToScheduleTaskRequest.
            ClassicAssert.AreEqual(restartDefinitions, capturedRestartDefinitions);
        }

        [Test]
        public void Restart_ValidRestartDefinitions_ScheduleTaskWithCorrectDefinitions()
        {
            ScheduleTaskRequest capturedDefinitions = null;
            var restartDefinitions = CreateValidRestartDefinitions();
            // A single instance is kept so the test can check that the request built by the
            // conversion is the one passed on to ScheduleRestart.
            var definitions = new ScheduleTaskRequest();
            _restartServiceMock.Setup(s => s.ConvertToScheduleTaskRequest(It.IsNotNull<RestartDevicesDefinitions>()))
                .Returns(definitions);
            _restartServiceMock.Setup(s => s.ScheduleRestart(It.IsAny<ScheduleTaskRequest>()))
                .Callback<ScheduleTaskRequest>(c => capturedDefinitions = c)
                .ReturnsAsync(1);
            _ = _restartServiceController.Restart(restartDefinitions).Result;
            ClassicAssert.AreEqual(definitions, capturedDefinitions);
        }

        [Test]
        public void Restart_ValidRestartDefinitions_CorrectTaskIdIsReturned()
        {
            var restartDefinitions = CreateValidRestartDefinitions();
            // The value 27 flows from the ScheduleRestart mock through the controller into
            // OkObjectResult.Value, which shows that the scheduled task id is returned as the
            // response body.
            var expectedTaskId = 27;
            _restartServiceMock.Setup(s => s.ConvertToScheduleTaskRequest(It.IsNotNull<RestartDevicesDefinitions>()))
                .Returns(new ScheduleTaskRequest());
            _restartServiceMock.Setup(s => s.ScheduleRestart(It.IsAny<ScheduleTaskRequest>()))
                .ReturnsAsync(expectedTaskId);
            var result = _restartServiceController.Restart(restartDefinitions).Result;
            ClassicAssert.NotNull(result);
            ClassicAssert.IsTrue(result is OkObjectResult);
            ClassicAssert.AreEqual(expectedTaskId, (result as OkObjectResult).Value);
        }

        /// <summary>
        /// Only TaskName is set, so in these tests a valid definition is a non-null
        /// RestartDefinitions with a TaskName present. The method is public, but NUnit does not run
        /// it because it has no Test attribute.
        /// </summary>
        public RestartDevicesDefinitions CreateValidRestartDefinitions()
        {
            var definitions = new RestartDevicesDefinitions
            {
                RestartDefinitions = new RestartDefinitions
                {
                    TaskName = "Test restart task"
                }
            };
            return definitions;
        }

        /// <summary>
        /// This field must be static for NUnit's TestCaseSource. Its one entry differs from the
        /// valid helper only by a null TaskName, which isolates that field as the cause of the 400.
        /// </summary>
        private static IEnumerable<RestartDevicesDefinitions> invalidRestartDefinitions = new List<RestartDevicesDefinitions>
        {
            new RestartDevicesDefinitions
            {
                RestartDefinitions = new RestartDefinitions
                {
                    TaskName = null
                }
            }
        };
    }
}
