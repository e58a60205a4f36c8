/*
 * Unit tests for OptionalFunctionsController, built on Moq mocks of the request container, the
 * logger and the optional functions service. SetUp runs before every test and builds new mocks and
 * a new controller, so setups from one test never reach another. Each test calls one asynchronous
 * controller action and blocks on its Result. It then casts the returned action result to
 * ObjectResult or BadRequestObjectResult and checks either the value the mocked service returned
 * or the 400 status code.
 */
using VELRITIX.Service.OptionalFunctions.Controllers;
using VELRITIX.Service.OptionalFunctions.Service.Abstract;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.OptionalFunctions;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using Newtonsoft.Json;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.OptionalFunctions.Controller
{
    internal sealed class OptionalFunctionsControllerTests
    {
        #region [ Constructor ]

        public OptionalFunctionsControllerTests()
        {
        }

        #endregion

        #region [ Private fields ]

        private OptionalFunctionsController _controller;
        private Mock<IRequestContainer> _requestContainer;
        private Mock<ILogger<OptionalFunctionsController>> _logger;
        private Mock<IOptionalFunctionsService> _optionalFunctionService;
        private MockControllerContext _mockControllerContext;
        /// <summary>
        /// Unlike the other mocks, this one is created once per fixture instance and is handed to
        /// IoC.CreateIoC again in every SetUp.
        /// </summary>
        private readonly Mock<IDependencyInjection> _ioc = new();

        #endregion

        #region [ Public Methods ] 

        [SetUp]
        public void SetUp()
        {
            _requestContainer = new Mock<IRequestContainer>();
            _logger = new Mock<ILogger<OptionalFunctionsController>>();
            _optionalFunctionService = new Mock<IOptionalFunctionsService>();
            // Runs before the controller is constructed, so the static IoC already holds the mock
            // when the constructor executes.
            IoC.CreateIoC(_ioc.Object);
            _controller = new OptionalFunctionsController(_requestContainer.Object, _logger.Object, _optionalFunctionService.Object);
            // Takes the controller as its argument, so it can only be created after the controller
            // exists.
            _mockControllerContext = new MockControllerContext(_controller);
        }

        #endregion

        #region [ Tests ]

        [Test]
        public void ActivateOptionalFunction_NormalFlow_Success()
        {
            // The single ActivationInfo entry uses the same device id as DeviceIds, giving a
            // request with a non-empty Params list.
            var activationRequest = new ActivationRequest
            {
                DeviceIds = new[] { "PD_KYV7FF000000" },
                Params = new List<ActivationInfo>
                {
                    new ActivationInfo
                    {
                        DeviceId = "PD_KYV7FF000000",
                        Type = OptionalFunctionType.VAS,
                        KeyOrProductId = "0000-0000-0000-0000-0000"
                    }
                }
            };

            // It.IsAny on all six parameters lets any call to CreateTask match, whatever operation
            // type or strings the controller passes; the returned 42 is a marker value for the
            // assertion below.
            _optionalFunctionService.Setup(x => x.CreateTask(
                                       It.IsAny<IEnumerable<string>>(),
                                       It.IsAny<OperationType>(),
                                       It.IsAny<string>(),
                                       It.IsAny<string>(),
                                       It.IsAny<string>(),
                                       It.IsAny<bool>()))
                                   .Returns(Task.FromResult(42));

            // Result blocks until the asynchronous action completes, so the test can stay
            // synchronous.
            var result = _controller.ActivateOptionalFunctions("activation task", activationRequest).Result;

            ClassicAssert.NotNull(result);
            var objectResult = result as ObjectResult;
            ClassicAssert.NotNull(objectResult);

            // Passes only if the controller puts the service's return value (42) unchanged into
            // the response body.
            ClassicAssert.AreEqual(objectResult.Value, 42);
        }

        [Test]
        public void ActivateOptionalFunction_BadRequest_Fails()
        {
            // Same shape as the success case but with an empty Params list, and no service setup;
            // the expected outcome is a 400 response.
            var activationRequest = new ActivationRequest
            {
                DeviceIds = new[] { "PD_KYSNBR150000" },
                Params = new List<ActivationInfo>()
            };

            var result = _controller.ActivateOptionalFunctions("activation task", activationRequest).Result;

            ClassicAssert.NotNull(result);
            // The "as" cast yields null for any other result type, so the following NotNull
            // assertion fails unless the response is specifically a BadRequestObjectResult.
            var objectResult = result as BadRequestObjectResult;
            ClassicAssert.NotNull(objectResult);

            ClassicAssert.AreEqual(objectResult.StatusCode, 400);
        }

        [Test]
        public void Refresh_NormalFlow_Success()
        {
            var deviceIds = new[] { "PD_KYSNBR150000" };

            // Refresh is checked against the three-parameter CreateTaskAsync, not the
            // six-parameter CreateTask used for activation.
            _optionalFunctionService.Setup(x => x.CreateTaskAsync(It.IsAny<IEnumerable<string>>(),
                                       It.IsAny<OperationType>(), It.IsAny<string>()))
                                   .Returns(Task.FromResult(42));

            var result = _controller.Refresh(deviceIds).Result;

            ClassicAssert.NotNull(result);
            var objectResult = result as ObjectResult;
            ClassicAssert.NotNull(objectResult);

            ClassicAssert.AreEqual(objectResult.Value, 42);
        }

        [Test]
        public void GetOptionalFunctions_NormalFlow_Success()
        {
            var deviceIds = new[] { "PD_KYSNBR150000" };
            IEnumerable<OptionalFunction> optionalFunctions = new[]
            {
                new OptionalFunction
                {
                    Type = OptionalFunctionType.VAS,
                    Status = StatusType.Active
                }
            };

            _optionalFunctionService.Setup(x => x.GetOptionalFunctions(It.IsAny<IEnumerable<string>>()))
                                   .Returns(optionalFunctions);

            var result = _controller.GetOptionalFunctions(deviceIds).Result;

            ClassicAssert.NotNull(result);
            var objectResult = result as ObjectResult;
            ClassicAssert.NotNull(objectResult);

            // The mock returns this exact sequence, so the assertion checks that the controller
            // passes it through as the response value.
            ClassicAssert.AreEqual(objectResult.Value, optionalFunctions);
        }

        [Test]
        public void GetOperations_NormalFlow_Success()
        {
            // No service setup is made here, so the expected operations are shaped only by the
            // request passed in.
            var request = new OptionalFunctionsConfigurationInfo();
            request.ActivationInfo = new List<ActivationInfo>();
            request.ActivationInfo.Add(new ActivationInfo
            {
                Type = OptionalFunctionType.VAS,
                KeyOrProductId = "0000-0000-0000-0000-0000"
            });

            // The expected list holds one Activate operation with the serialized ActivationInfo,
            // but only its count (1) is compared with the controller's output.
            var operations = new List<Operation>();
            operations.Add(new Operation
            {
                Type = OperationType.Activate,
                Parameters = JsonConvert.SerializeObject(request.ActivationInfo)
            });

            var result = _controller.GetOperations(request).Result;

            ClassicAssert.NotNull(result);
            var objectResult = result as ObjectResult;
            ClassicAssert.NotNull(objectResult);

            // A null here means the response value was not a List<Operation> at all.
            var resultOperations = objectResult.Value as List<Operation>;
            ClassicAssert.NotNull(resultOperations);
            ClassicAssert.AreEqual(resultOperations.Count, operations.Count);
        }

        [Test]
        public void GetOperations_BadParams_Fails()
        {
            var request = new OptionalFunctionsConfigurationInfo();
            request.ActivationInfo = new List<ActivationInfo>();
            // Differs from the success case only in the key: "InvalidKey" instead of five
            // hyphen-separated groups of four characters, and a 400 response is expected.
            request.ActivationInfo.Add(new ActivationInfo
            {
                Type = OptionalFunctionType.VAS,
                KeyOrProductId = "InvalidKey"
            });

            var result = _controller.GetOperations(request).Result;

            ClassicAssert.NotNull(result);
            var objectResult = result as BadRequestObjectResult;
            ClassicAssert.NotNull(objectResult);

            ClassicAssert.AreEqual(objectResult.StatusCode, 400);
        }

        #endregion
    }
}
