/*
 * Checks that requesting a device's remote services settings schedules a task with the task
 * manager. SetUp registers lazily built mocks with the static IoC container and then constructs
 * the service with no arguments, so the service's collaborators come from that container. Each
 * test captures the ScheduleTaskRequest handed to the mocked task manager and asserts one property
 * of it.
 */
using System;
using System.Linq;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.RemoteServicesSettings.Services;
using VELRITIX.Worker.RemoteServicesSettings.Helpers;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.RemoteServicesSettings.Service;

[TestFixture]
public class RemoteServicesSettingsServiceTests
{
    private RemoteServicesSettingsService _service;
    private Mock<IDeviceRemoteServicesSettingsDataAccess> _dataAccessMock;
    private Mock<ITaskManagerClient> _taskManagerMock;

    [SetUp]
    public void SetUp()
    {
        var loggerMock = new Mock<ILogger<RemoteServicesSettingsService>>();
        _dataAccessMock = new Mock<IDeviceRemoteServicesSettingsDataAccess>();
        _taskManagerMock = new Mock<ITaskManagerClient>();
        var msteConverterMock = new Mock<IMsteConverter>();
        // Each GetLazy setup wraps an existing mock in a Lazy, so the mock object is produced only
        // when the service first reads that dependency's Value.
        var diMock = new Mock<IDependencyInjection>();
        diMock.Setup(o => o.GetLazy<ILogger<RemoteServicesSettingsService>>())
            .Returns(new Lazy<ILogger<RemoteServicesSettingsService>>(() => loggerMock.Object));
        diMock.Setup(o => o.GetLazy<IDeviceRemoteServicesSettingsDataAccess>())
            .Returns(new Lazy<IDeviceRemoteServicesSettingsDataAccess>(() => _dataAccessMock.Object));
        diMock.Setup(o => o.GetLazy<ITaskManagerClient>())
            .Returns(new Lazy<ITaskManagerClient>(() => _taskManagerMock.Object));
        diMock.Setup(o => o.GetLazy<IMsteConverter>())
            .Returns(new Lazy<IMsteConverter>(() => msteConverterMock.Object));
        // Registration has to come before construction: the constructor takes nothing, so the
        // container is the only route shown for handing these mocks to the service.
        IoC.CreateIoC(diMock.Object);
        _service = new RemoteServicesSettingsService();
    }

    [Test]
    public void CreateGetRemoteServicesSettingsTask_ValidParameters_CreatedTaskGetRemoteServicesSettingsOperationType()
    {
        ScheduleTaskRequest capturedTask = null;
        // The callback records the request the service sends, and the returned id 12 is not
        // asserted; if ScheduleTask is never called, capturedTask stays null and the assertion
        // below fails with a NullReferenceException.
        _taskManagerMock.Setup(c => c.ScheduleTask(It.IsAny<ScheduleTaskRequest>()))
            .Callback<ScheduleTaskRequest>(c => capturedTask = c)
            .ReturnsAsync(12);
        _service.CreateGetRemoteServicesSettingsTask("deviceId", "testUser");
        ClassicAssert.IsTrue(capturedTask.Operations.Any(c => c.Type == OperationType.GetRemoteServicesSettings));
    }

    [Test]
    public void CreateGetRemoteServicesSettingsTask_ValidParameters_ImmediateTaskCreated()
    {
        ScheduleTaskRequest capturedTask = null;
        // This uses the same capture as the previous test, but it checks the schedule instead of
        // the operations and expects the task to be triggered immediately.
        _taskManagerMock.Setup(c => c.ScheduleTask(It.IsAny<ScheduleTaskRequest>()))
            .Callback<ScheduleTaskRequest>(c => capturedTask = c)
            .ReturnsAsync(12);
        _service.CreateGetRemoteServicesSettingsTask("deviceId", "testUser");
        ClassicAssert.AreEqual(TaskTrigger.Immediately, capturedTask.Schedule);
    }
}
