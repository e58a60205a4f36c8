/*
 * Unit tests for the device list worker controller. SetUp builds mocks for the worker service,
 * logger, audit log manager and dependency injection container, and registers that container with
 * the IoC helper. It then creates two controllers that share one real request container. The
 * nested subclass exposes the protected ExecuteRequestedOperation, so a test can hand over
 * operation details directly and then verify the calls made on the service mock.
 */
using VELRITIX.Service.DeviceList.Controllers;
using VELRITIX.Worker.DeviceList.Controllers;
using VELRITIX.Worker.DeviceList.Services;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using NUnit.Framework;

namespace VELRITIX.UnitTests.DeviceList.Controllers;

[TestFixture]
public class DeviceListWorkerControllerTests
{
    private DeviceListWorkerController<DeviceListController> _controller;
    private Mock<IAuditLogManager> _auditLogManagerMock;
    private Mock<ILogger<DeviceListController>> _loggerMock;
    private Mock<IDeviceListWorkerService> _workerServiceMock;
    private Mock<IDependencyInjection> _dependencyInjectionMock;
    private TestDeviceListWorkerController _testController;
    
    [SetUp]
    public void SetUp()
    {
        _workerServiceMock = new Mock<IDeviceListWorkerService>();
        _loggerMock = new Mock<ILogger<DeviceListController>>();
        _auditLogManagerMock = new Mock<IAuditLogManager>();
        // One real RequestContainer, built with a RequestPrioritySelector, is passed to both
        // controllers, so they share a single queue rather than each getting a mock.
        var requestContainer = new RequestContainer(new RequestPrioritySelector());
        
        _dependencyInjectionMock = new Mock<IDependencyInjection>();
        // The mocked container is registered before either controller is constructed, and SetUp
        // runs before every test, so each test gets a freshly registered mock.
        IoC.CreateIoC(_dependencyInjectionMock.Object);
        _controller = new DeviceListWorkerController<DeviceListController>(
            requestContainer,
            _workerServiceMock.Object,
            _loggerMock.Object,
            _auditLogManagerMock.Object);
            
        _testController = new TestDeviceListWorkerController(
            requestContainer,
            _workerServiceMock.Object,
            _loggerMock.Object,
            _auditLogManagerMock.Object);
    }

    [TearDown]
    public void TearDown()
    {
        _workerServiceMock = null;
        _controller = null;
        _loggerMock = null;
        _dependencyInjectionMock = null;
    }

    [Ignore("003's worker reads the DeleteDeviceParams of the operation and deletes only the ids its service's FilterValidDeviceIdsForDeletion keeps; the test's operation has no parameters and the mock keeps none, so DeleteDevices is never reached (UnitTests/TaskFlowTest deletes through this controller)")]
    [Test]
    public void DeleteDevicesExecute()
    {
        //Arrange
        var operationDetails = new OperationDetails
        {
            OperationType = OBROVIK.Utility.DomainModel.Service.OperationType.DeleteDevices,
            Target = string.Empty,
            TargetType = OperationTargetType.DeviceIp
        };

        //Act
        try
        {
            // The catch below swallows any exception from this call, so the Verify in the Assert
            // step runs whether or not the operation completes.
            _testController.TestExecuteRequestedOperation(operationDetails);
        }
        catch (Exception)
        {
            //Throws Exception because of UAT won't initialised while testing
        }

        //Assert
        _workerServiceMock.Verify(s => s.DeleteDevices(It.IsNotNull<IEnumerable<string>>()), Times.Once);
    }
    
    /// <summary>
    /// Subclassing is the only way a test can reach the protected ExecuteRequestedOperation without
    /// queuing a request through the container.
    /// </summary>
    public class TestDeviceListWorkerController : DeviceListWorkerController<DeviceListController>
    {
        public TestDeviceListWorkerController(IRequestContainer requestContainer, IDeviceListWorkerService service, ILogger<DeviceListController> logger, IAuditLogManager auditLogManager) : base(requestContainer, service, logger, auditLogManager)
        {
        }

        public OperationExecutionResult TestExecuteRequestedOperation(OperationDetails operationDetails)
        {
            // The empty lambda is the progress callback, so any progress the operation reports is
            // discarded.
            return ExecuteRequestedOperation(operationDetails, progressDetails => { });
        }
    }
}
