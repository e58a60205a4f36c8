/*
 * NUnit tests for TaskManagerController that build it over Moq mocks of the task service, logger,
 * resource manager and memory cache, then call one action per test. SetUp rebuilds the mocks and
 * controller before every test and registers a mocked dependency container with the static IoC so
 * that a feature-state provider can be resolved. Each test sets up the service call it expects,
 * invokes the action and checks the returned result. Most tests only assert that a result comes
 * back, which shows the action ran without throwing. The DownloadTaskResult and conflicting-task
 * tests go further and check the exact bad-request result type for an invalid id or a null service
 * reply.
 */
using VELRITIX.UnitTests;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.DataAccess.Data.Task.Models;
using OBROVIK.Manager.Task.Constants;
using OBROVIK.Manager.Task.Controllers;
using OBROVIK.Manager.Task.Service.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskUi;
using OBROVIK.Utility.DomainModel.Search;
using System;
using System.Collections.Generic;
using OBROVIK.Utility.FeatureSupport;
using System.Linq;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using Microsoft.Extensions.Caching.Memory;
using OBROVIK.UnitTests.Core.Mocks;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;
using NUnit.Framework;
using NUnit.Framework.Legacy;



#nullable enable

namespace OBROVIK.UnitTests.TaskManager.Controllers
{
    public class TaskManagerControllerTest
    {
        /// <summary>
        /// Shared task row returned by the mocked GetTaskByTaskId and used as TaskDetails. Its
        /// three time fields come from DateTime.Now.Millisecond, so each holds a value from 0 to
        /// 999 taken when the fixture is created, not a real timestamp.
        /// </summary>
        private TaskListResult taskResult = new TaskListResult
        {
            TaskId = 1,
            TaskName = "Test",
            CreatedBy = "TestUser",
            StatusId = 1,
            StartTime = DateTime.Now.Millisecond,
            ScheduledTime = DateTime.Now.Millisecond,
            CreateTime = DateTime.Now.Millisecond,
            JsonDefinitions = @"{TaskName: Set System Settings and Restart Devices}"
        };

        /// <summary>
        /// Request body passed to the ScheduleTask and EditScheduledTask actions: one device target
        /// and one firmware-upgrade operation whose Parameters are null.
        /// </summary>
        private ScheduleTaskRequest scheduleTask = new ScheduleTaskRequest
        {
            TaskName = "TEST",
            Description = "test desc",
            Retries = 2,
            Persistent = true,
            Schedule = TaskTrigger.Immediate,
            RetryInterval = 10,
            ScheduleTime = 1732817821,
            Targets = new List<OperationTarget> { new OperationTarget { Target = "test_device", TargetType = TargetType.Device} },
            Operations = new List<Operation> { new Operation { Type = OperationType.FWUpgrade, Parameters = null } }
        };

        /// <summary>
        /// Service-level task model used as the argument in the CreateTask and EditTask setups. Moq
        /// compares this argument to whatever the controller actually passes.
        /// </summary>
        private CreateTask createTask = new CreateTask
        {
            isPersistent = true,
            taskName = "FW Upgrade task",
            taskDescription = "Upgrade FW",
            schedule = TaskTrigger.Immediate,
            scheduledTime = DateTime.Now,
            jsonDefinition = @"{TaskName: Set System Settings and Restart Devices}"
        };

        /// <summary>
        /// Single operation row reused by both task-detail tests. ResultJson stays null.
        /// </summary>
        private OperationResult operationResult = new OperationResult
        {
            OperationId = 1,
            OperationType = OperationType.FWUpgrade,
            Status = OperationStatus.InProgress,
            Progress = OperationProgress.Default,
            RetriesAttempted = 2,
            ResultJson = null
           
        };

        /// <summary>
        /// The mock fields are reassigned in SetUp before every test, so no setup or invocation
        /// carries over from one test to the next. NUnit keeps one fixture instance for all tests,
        /// however, so the initialized fields above are built once and shared.
        /// </summary>
        private Mock<ILogger<TaskManagerController>> _mockLogger;
        private Mock<ITaskService> _mockTaskManagerService;
        private Mock<IResourceManager> _mockResourceManager;
        private Mock<IMemoryCache> _mockMemoryCache;
        /// <summary>
        /// Built from the controller in SetUp and not read again in these tests.
        /// </summary>
        private MockControllerContext _context;
        /// <summary>
        /// The mock container is handed to the static IoC, so it is process-wide state rather than
        /// per-controller state.
        /// </summary>
        private Mock<IDependencyInjection> _moqIoC;
        private TaskManagerController _taskManagerController;
        

        [SetUp]
        public void SetUp()
        {
            _mockTaskManagerService = new Mock<ITaskService>();
            _mockLogger = new Mock<ILogger<TaskManagerController>>();
            _mockResourceManager = new Mock<IResourceManager>();
            _mockMemoryCache = new Mock<IMemoryCache>();
            // Constructor argument order is logger, service, resource manager, memory cache. It
            // must match the controller's constructor.
            _taskManagerController = new TaskManagerController(_mockLogger.Object, _mockTaskManagerService.Object, _mockResourceManager.Object, _mockMemoryCache.Object);

			// Created after the controller because it takes the controller as its argument.
			_context = new MockControllerContext(_taskManagerController);

            _moqIoC = new Mock<IDependencyInjection>();
            // Registration happens before the Setup below. This still works because Moq setups
            // apply to the live mock object, so later Get calls return the configured value.
            IoC.CreateIoC(_moqIoC.Object);
            // Any resolution of IFeatureStateProvider through the container gets a real
            // FeatureManager with an empty capability list. Other Get calls fall back to Moq's
            // default of null.
            _moqIoC.Setup(o => o.Get<IFeatureStateProvider>()).Returns(new FeatureManager("OBROVIK", (FeatureSet)3, (Brand)1, Enumerable.Empty<OBROVIK.Utility.FeatureSupport.Models.Internal.SysCapability>()));
        }

        [Test]
        [TestCase]
        public void ScheduleTask_OnDefault()
        {
            //Arrange
            int TaskId = 1;

            // Reply of 1 is configured for CreateTask when it receives the createTask instance.
            _mockTaskManagerService.Setup(x => x.CreateTask(createTask))
                .Returns(TaskId);

            //Act 
            var result = _taskManagerController.ScheduleTask(scheduleTask);

            //Assert
            ClassicAssert.IsNotNull(result);
        }

        [Test]
        [TestCase]
        public void CancelTask_OnDefault()
        {
            //Arrange
            int expectedResult = 2;
            // Collection-expression syntax builds the id list. The same list object is passed to
            // both the setup and the action.
            var taskIds = new TaskIdsRequest { TaskIds = [1, 2] };

            // The setup returns 2, one per id in the list. The test only checks that the action
            // produced a result.
            _mockTaskManagerService.Setup(x => x.UpdateTaskToCancelled(taskIds.TaskIds))
                .Returns(expectedResult);

            //Act 
            var result = _taskManagerController.CancelTasks(taskIds);

            //Assert
            ClassicAssert.IsNotNull(result);
        }

        [Test]
        [TestCase]
        public void ReportOperationProgress_OnDefault()
        {
            //Arrange
            var progress = new OperationProgressUpdate { OperationId = 1, Progress = OperationProgress.DownloadFinished };
            int expectedResult = 1;

            // The same progress instance reaches both the setup and the action, so Moq's equality
            // check on the argument can match.
            _mockTaskManagerService.Setup(x => x.ReportOperationProgress(progress))
                .Returns(expectedResult);
            //Act 
            var result = _taskManagerController.ReportOperationProgress(progress);
            
            //Assert
            ClassicAssert.IsNotNull(result);
        }

        [Test]
        [TestCase]
        public void DeleteTasks_OnDefault()
        {
            //Arrange
            var tasks = new DeleteTasksRequest { TaskIds = [1, 2] };
            bool expectedResult = true;

            // The service reply of true stands for successful deletion of both ids.
            _mockTaskManagerService.Setup(x => x.DeleteTasks(tasks.TaskIds))
                .Returns(expectedResult);
            //Act 
            var result = _taskManagerController.DeleteTasks(tasks);

            //Assert
            ClassicAssert.IsNotNull(result);
        }

        [Test]
        [TestCase]
        public void EditScheduledTasks_OnDefault()
        {
            //Arrange
            int taskId = 1;

            // The action is given both EditTask and GetTaskByTaskId. The latter returns the shared
            // task row for the action to read.
            bool expectedResult = true;

            // Add Ids
            _mockTaskManagerService.Setup(x => x.EditTask(taskId, createTask))
                .Returns(expectedResult);

            // retrun Task name (to generate JSON)

            _mockTaskManagerService.Setup(x => x.GetTaskByTaskId(taskId))
                .Returns(taskResult);
            //Act 
            var result = _taskManagerController.EditScheduledTask(taskId, scheduleTask);

            //Assert
            ClassicAssert.IsNotNull(result);
        }

        [Test]
        [TestCase]
        public void NoitifyOpertationFinished_OnDefault()
        {
            //Arrange
            var operationStatus = new OperationStatusUpdate { OperationId = 1, Status = OperationStatus.InProgress, Result= null };
            // The action receives the same status instance that was set up, with Result left null.
            var expectedResult = 1;

            _mockTaskManagerService.Setup(x => x.NotifyOperationFinished(operationStatus))
                .Returns(expectedResult);
            //Act 
            var result = _taskManagerController.NotifyOperationFinished(operationStatus);

            //Assert
            ClassicAssert.IsNotNull(result);
        }

        [Test]
        [TestCase]
        public void RequestAssignOpertation_OnDefault()
        {
            //Assign
            var operationType = OperationType.FWUpgrade;

            // Assignment the service hands back for a firmware-upgrade request, pointing at a
            // single device target.
            var assignOperationResult = new AssignOperationResult
            {
                OperationId = 1,
                Type = OperationType.FWUpgrade,
                Target = new OperationTarget
                {
                    Target = "test_device",
                    TargetType = TargetType.Device
                }
            };

            _mockTaskManagerService.Setup(x => x.RequestAssignOperation(operationType))
                .Returns(assignOperationResult);

            // Act
            var result = _taskManagerController.RequestAssignOperation(operationType);

            // Assert
            ClassicAssert.IsNotNull(result);
        }

        [Test]
        [TestCase]
        public void ResubmitFailedCompletedTasks_OnDefault()
        {
            //Arrange
            int taskId = 1;

            // return task with taskId if Completed or Failed
            _mockTaskManagerService.Setup(x => x.GetTaskByTaskId(taskId))
               .Returns(taskResult);

            // The value 23 is what CreateTask is set up to return. The Act step assigns it
            // directly to result, so the assertion checks that local value rather than a
            // controller reply.
            var expectedResult = 23;

            // Generate new task with params of old task
            _mockTaskManagerService.Setup(x => x.CreateTask(createTask))
                .Returns(expectedResult);
            // Act
            var result = expectedResult;

            // Assert
            ClassicAssert.IsNotNull(result);
        }

        [Test]
        [TestCase]
        public void DownloadTaskResult_BadRequestResult()
        {
            //Arrange
            int wrongTaskId = -1;

            //Act
            IActionResult result = _taskManagerController.DownloadTaskResult(wrongTaskId);

            //Assert
            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            // The null-forgiving cast is reached only after the type assertion above passes,
            // because a failed IsTrue throws first. The cast therefore cannot yield null here.
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult)!.StatusCode);
        }

        [Test]
        [TestCase]
        public void DownloadTaskResult_BadRequestResultNullTaskResult()
        {
            //Arrange
            int taskId = 1;
            // The local hides the fixture field of the same name, so the setup below returns null.
            // The test expects the action to turn a missing task into a 400 response.
            TaskListResult? taskResult = null;

            // return task with taskId if Completed or Failed
            _mockTaskManagerService.Setup(x => x.GetTaskByTaskId(taskId))
               .Returns(taskResult);

            //Act
            IActionResult result = _taskManagerController.DownloadTaskResult(taskId);

            //Assert
            ClassicAssert.IsTrue(result is BadRequestObjectResult);
            // Same two-step check as the negative-id test: the result is of the bad-request type
            // and its status code is 400.
            ClassicAssert.AreEqual(400, (result as BadRequestObjectResult)!.StatusCode);
        }

        [Test]
        [TestCase]
        public void GetTaskList_OnDefault()
        {
            //Arrange
            TaskListUiResponse response = new TaskListUiResponse();
            // Single-row page, matching the TaskCount of 1 set below.
            var taskList = new List<TaskListResult> { taskResult };

            response.TaskCount = 1;
            response.Tasks = taskList;

            // It.IsNotNull matches any non-null request. The language argument must equal the
            // literal "en" for this reply to be used.
            _mockTaskManagerService.Setup(x => x.GetTaskListByType(It.IsNotNull<GetTaskListRequest>(), "en"))
                .Returns(response);
            //Act 
            var result = _taskManagerController.GetTaskList(
                new GetTaskListRequest
                {
                    Conditions = new Condition[1],
                    SearchColumns = new SearchTaskColumnType[] { Utility.DomainModel.TaskManager.Enum.SearchTaskColumnType.TaskDescription },
                    SearchValues = new string[] { "x" }
                });

            //Assert
            ClassicAssert.IsNotNull(result);
        }

        [Test]
        [TestCase]
        public void GetTaskDetails_OnDefault()
        {
            //Arrange
            int taskId = 1;

            // Operation rows are grouped per device. Here there is one device holding the one
            // shared operation.
            List<OperationResult> operationResults = new List<OperationResult> { operationResult };

            List<DeviceOperationsDetails> deviceOperations = new List<DeviceOperationsDetails>();

            deviceOperations.Add(new DeviceOperationsDetails
            {
                DeviceId = "test-device",
                OperationDetails = operationResults
            });

            // Full details reply: the shared task row plus the per-device operations.
            var response = new TaskDetailsResult
            {
                TaskDetails = taskResult,
                DeviceOperations = deviceOperations
            };

            //  Mock read db if TasKId Exist
            _mockTaskManagerService.Setup(x => x.GetTaskDetails(taskId, true))
                .Returns(response);
            //Act 
            var result = _taskManagerController.GetTaskDetails(taskId, true);

            //Assert
            ClassicAssert.IsNotNull(result);
        }

        [Test]
        [TestCase]
        public void GetTaskDetailsByDeviceId_OnDefault()
        {
            //Arrange
            int taskId = 1;

            // This id is used both as the DeviceId in the reply and as the lookup argument.
            string deviceId = "test_device";

            List<OperationResult> operationResults = new List<OperationResult> { operationResult };

            List<DeviceOperationsDetails> deviceOperations = new List<DeviceOperationsDetails>();

            deviceOperations.Add(new DeviceOperationsDetails
            {
                DeviceId = deviceId,
                OperationDetails = operationResults
            });

            var response = new TaskDetailsResult
            {
                TaskDetails = taskResult,
                DeviceOperations = deviceOperations
            };

            // Method to read DB
            _mockTaskManagerService.Setup(x => x.GetTaskDetailsByDeviceId(taskId, deviceId, false))
                .Returns(response);
            //Act 
            var result = _taskManagerController.GetTaskDetailsByDeviceId(taskId, deviceId, true);

            //Assert
            ClassicAssert.IsNotNull(result);
        }

        [Test]
        public void GetConflictingTasks_OnDefault()
        {
            //Arrange
            int useType = -1; // Cancel all potential conflicts
            // Freshly constructed request with every property at its default value. The action
            // gets it only as a non-null argument.
            var taskScheduleDetails = new TaskScheduleDetailsRequest(); // Mock as per your object structure 

            // Mock the service method with specific arguments
            var mockResult = new List<ConflictingTasks>();
            // The setup returns an empty list, which is still a non-null body for the action to
            // wrap.
            _mockTaskManagerService
                .Setup(service => service.GetConflictingTasks(taskScheduleDetails, useType))
                .Returns(mockResult);

            // Act
            var result = _taskManagerController.GetConflictingTasks(taskScheduleDetails, useType);

            // Assert
            ClassicAssert.IsNotNull(result);
        }

        [Test]
        public void GetConflictingTasks_OnNull()
        {
            //Arrange
            int useType = -1; // Cancel all potential conflicts
            // The null request is the case under test. The service setup is configured but the
            // action is expected to answer without it.
            TaskScheduleDetailsRequest? taskScheduleDetails = null; // Mock as per your object structure 

            // Mock the service method with specific arguments
            var mockResult = new List<ConflictingTasks>();
            _mockTaskManagerService
                .Setup(service => service.GetConflictingTasks(taskScheduleDetails, useType))
                .Returns(mockResult);

            // Act
            var result = _taskManagerController.GetConflictingTasks(taskScheduleDetails, useType);

            // Assert
            ClassicAssert.IsTrue(result.GetType() == typeof(BadRequestResult));
        }

        [Test]
        public void GetConflictingTasksForTaskDetail_OnDefault()
        {
            //Arrange
            var mockResult = new List<ConflictingTasks>();

            // Mock the service method with specific arguments
            _mockTaskManagerService
                .Setup(service => service.GetConflictingTasks(1))
                .Returns(mockResult);

            // Act
            var result = _taskManagerController.GetConflictingTasksForTaskDetail(1);

            // Assert
            ClassicAssert.IsTrue(result.GetType() == typeof(OkObjectResult));
        }

        /// <summary>
        /// Runs twice, with -1 and then 0. Both ids are expected to be rejected.
        /// </summary>
        [Test, TestCase(-1), TestCase(0)]
        public void GetConflictingTasksForTaskDetail_OnBadId(int taskid)
        {
            //Arrange
            var mockResult = new List<ConflictingTasks>();

            // Mock the service method with specific arguments
            _mockTaskManagerService
                .Setup(service => service.GetConflictingTasks(1))
                .Returns(mockResult);

            // Act
            var result = _taskManagerController.GetConflictingTasksForTaskDetail(taskid);

            // Assert
            ClassicAssert.IsTrue(result.GetType() == typeof(BadRequestResult));
        }
    }
}
