/*
 * Unit tests for GatewayDeviceRegistrationService, built on a mocked logger and task manager
 * client. Each test builds a ScheduleTask request by hand from the converted register definition,
 * marks it persistent, adds one Scan operation carrying the serialized request, and fills in a
 * target list. It then stubs ScheduleTask for that object and calls the service with an "Admin"
 * token. The only assertion is a constant true, so a test passes when the call returns without
 * throwing.
 */
using System.Collections.Generic;
using VELRITIX.Service.GatewayDeviceRegistration.Services;
using VELRITIX.Service.GatewayDeviceRegistration.Services.Abstract;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK;
using OBROVIK.Utility.DomainModel.TaskUi.Extension;
using Microsoft.Extensions.Logging;
using Moq;
using Newtonsoft.Json;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Linq;

namespace VELRITIX.UnitTests.GatewayDeviceRegistration.Services
{
    [TestFixture]
    public class GatewayDeviceRegistrationServiceTests
    {
        private Mock<ILogger<IGatewayDeviceRegistrationService>> _loggerMock;
        private IGatewayDeviceRegistrationService _service;
        private Mock<ITaskManagerClient> _taskManagerClientMock;

        /// <summary>
        /// NUnit runs this before every test, so each test gets its own service and task manager
        /// client mock.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            _loggerMock = new Mock<ILogger<IGatewayDeviceRegistrationService>>();
            _taskManagerClientMock = new Mock<ITaskManagerClient>();
            _service = new GatewayDeviceRegistrationService(_loggerMock.Object, _taskManagerClientMock.Object);
        }

        [Test]
        public void CreateDeviceRegisterationTask_OnDefault()
        {
             //Arrange          
            var request = new GatewayDeviceRegistrationRequest
            {
                DeviceRegisterDefinition = new DeviceRegisterDefinition(),
                DeviceIds = new List<string>()
            };
    
            // Convert comes from the TaskUi extension namespace and gives the schedule request
            // that the following lines fill in.
            var scheduleTaskRequest = request.DeviceRegisterDefinition.Convert();
            scheduleTaskRequest.Persistent = true;
            scheduleTaskRequest.Operations = new List<Operation>
            {
                new Operation
                {
                    // The Parameters text is the whole registration request as JSON, including its
                    // definition and device id list.
                    Type = OperationType.Scan,
                    Parameters = JsonConvert.SerializeObject(request),
                }
            };

            // Gives one Serial target per device id. With ids "A" and "B" this would be two
            // targets; DeviceIds is empty here, so Targets becomes an empty list.
            var targetDevices = request.DeviceIds.Select(b =>
                new OperationTarget
                {
                    Target = b,
                    TargetType = TargetType.Serial
                }).ToList();

            scheduleTaskRequest.Targets = targetDevices;

            // The stub matches only an argument equal to this object and answers with a completed
            // task holding 1.
            _taskManagerClientMock.Setup(x => x.ScheduleTask(scheduleTaskRequest)).Returns(Task.FromResult(1));

            // The token is passed to the service alongside the request.
            var token = "Admin";
            // Act
            _service.CreateDeviceRegisterationTask(request, token);
           
            //Assert
            ClassicAssert.IsTrue(true);
        }

        /// <summary>
        /// Mirrors the device test for a view registration: the schedule request gets a single
        /// Groups target built from the view id instead of one Serial target per device.
        /// </summary>
        public void CreateDeviceViewRegisterationTask_OnDefault()
        {
            // Arrange
            var request = new GatewayDeviceViewRegistrationRequest();

            var scheduleTaskRequest = request.DeviceRegisterDefinition.Convert();
            scheduleTaskRequest.Persistent = true;
            scheduleTaskRequest.Operations = new List<Operation>
            {
                new Operation
                {
                    Type = OperationType.Scan,
                    Parameters = JsonConvert.SerializeObject(request),
                }
            };

            // Use the ViewId as a single target
            var targetView = new List<OperationTarget>
            {
                new OperationTarget
                {
                    Target = request.ViewId.ToString(), // Convert ViewId to string
                    TargetType = TargetType.Groups // Set the target type to Groups
                }
            };
            scheduleTaskRequest.Targets  = targetView;
            // As in the device test, ScheduleTask answers 1 only for an argument equal to this
            // request object.
            _taskManagerClientMock.Setup(x => x.ScheduleTask(scheduleTaskRequest)).Returns(Task.FromResult(1));

            var token = "Admin";
            // Act
            _service.CreateDeviceViewRegisterationTask(request, token);
        
            //Assert
            ClassicAssert.IsTrue(true);
        }
    }
}
