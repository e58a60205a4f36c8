/*
 * Unit tests for TaskService, with every collaborator replaced by a Moq mock. SetUp builds fresh
 * mocks before each test and registers the task data access mock in the IoC container, because the
 * service takes only a logger, registry client, scheduler and value converter through its
 * constructor. Each test then configures the data access mock and calls one service method. It
 * checks that the service returns the mocked value, returns something non-null, or runs without
 * throwing. Moq matches setup arguments by equality, so many tests pass the same object instance
 * to the setup and to the call.
 */
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Task.Models;
using OBROVIK.Manager.Task.Service;
using OBROVIK.Manager.Task.Service.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.DomainModel.TaskUi;
using OBROVIK.Utility.Ioc;
using OBROVIK.Manager.Task.Scheduler.Abstract;
using Newtonsoft.Json;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Collections.Generic;

namespace OBROVIK.UnitTests.TaskManager.Service
{
    /// <summary>
    /// NUnit runs SetUp before every test, so each test starts with new mocks and a new service,
    /// and no setups carry over from the previous test.
    /// </summary>
    [TestFixture]
    public class TaskServiceTest
    {
        /// <summary>
        /// Never passed to the TaskService constructor; the service under test can reach this mock
        /// only through the IoC registration made in SetUp.
        /// </summary>
        private Mock<ITaskDataAccess> mockTaskDataAccess;

        /// <summary>
        /// Rebuilt in every SetUp around the current mocks.
        /// </summary>
        private ITaskService taskService;

        /// <summary>
        /// None of these constructor mocks gets a setup in this fixture, so any call the service
        /// makes on them returns Moq's default value for the return type.
        /// </summary>
        private Mock<ILogger<ITaskService>> mockLogger;
        private Mock<IRegistryClient> mockRegistryClient;
        private Mock<ITaskScheduler> mockTaskScheduler;
        private Mock<ITaskValuesConverter> mockTaskValuesConverter;

        /// <summary>
        /// One shared instance reused by the CreateTask and EditTask tests. The setup and the
        /// service call receive the same reference, so Moq's argument match succeeds without any
        /// custom equality. DateTime.Now is read once, when the field is initialised.
        /// </summary>
        private readonly CreateTask createTask = new()
        {
            isPersistent = true,
            taskName = "FW Upgrade task",
            taskDescription = "Upgrade FW",
            schedule = TaskTrigger.Schedule,
            scheduledTime = DateTime.Now,
            jsonDefinition = "{TaskName: Set System Settings and Restart Devices}"
        };
        /// <summary>
        /// The order matters: the IoC container is pointed at the new data access mock before the
        /// service is constructed.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            mockTaskDataAccess = new Mock<ITaskDataAccess>();
            mockLogger = new Mock<ILogger<ITaskService>>();
            mockRegistryClient = new Mock<IRegistryClient>();
            mockTaskScheduler = new Mock<ITaskScheduler>();
            mockTaskValuesConverter = new Mock<ITaskValuesConverter>();

            // Only Get<ITaskDataAccess> is set up, so any other type requested from this container
            // falls back to Moq's default return.
            Mock<IDependencyInjection> mockDaFetcher = new();
            mockDaFetcher.Setup(x => x.Get<ITaskDataAccess>()).Returns(mockTaskDataAccess.Object);
            // Replaces the container with one that hands out the mock created for this test.
            IoC.CreateIoC(mockDaFetcher.Object);

            taskService = new TaskService(mockLogger.Object, mockRegistryClient.Object, mockTaskScheduler.Object, mockTaskValuesConverter.Object);
        }

        /// <summary>
        /// Checks that the service passes through the id the data access returns for the shared
        /// createTask.
        /// </summary>
        [Test]
        [TestCase]
        public void CreateTask_OnDefault()
        {
            //Arrange
            int expected = 1;

            // The setup matches only when the service forwards this exact createTask instance.
            mockTaskDataAccess.Setup(x => x.CreateTask(createTask))
                .Returns(expected);

            //Action
            int actual = taskService.CreateTask(createTask);

            //Assert
            ClassicAssert.AreEqual(expected, actual);
        }

        /// <summary>
        /// Checks that the cancel path returns the count produced by UpdateTaskToCancelling.
        /// GetTasksByIds is also stubbed so the service gets a task to work with.
        /// </summary>
        [Test]
        [TestCase]
        public void CancelTask_OnDefault()
        {
            //Arrange
            int[] taskIds = { 1, 2 };
            // Two ids go in, and the mock reports two rows updated. The test compares against this
            // mocked value, not against the array length.
            int expected = 2;

            // A minimal task definition with one reboot operation aimed at a single device. It is
            // stored below as serialised JSON.
            ScheduleTaskRequest taskDef1 = new()
            {
                Operations = new List<Operation> {
                    new() {
                        Type = OperationType.Reboot
                    }
                },
                Targets = new List<OperationTarget> {
                    new() {
                        Target = "PD_BLOODINCANTATION",
                        TargetType = TargetType.Device
                    }
                }
            };

            // StatusId is an int, so the Status enum is cast. JsonDefinitions carries the
            // serialised definition above, which keeps the definition and the Targets list naming
            // the same device.
            TaskListResult task1 = new()
            {
                CreatedBy = "",
                TaskId = 1,
                TaskName = "",
                TaskType = TaskType.Generic,
                StatusId = (int)Status.Pending,
                JsonDefinitions = JsonConvert.SerializeObject(taskDef1),
                CreateTime = 0,
                ScheduledTime = 0,
                StartTime = 0,
                FinishTime = 0,
                IsEnabled = true,
                deviceIds = new List<string> { "PD_BLOODINCANTATION" },
                PercentageDone = 0,
                IsPersistent = true,
                Targets = new List<OperationTarget> {
                    new OperationTarget {
                        Target = "PD_BLOODINCANTATION",
                        TargetType = TargetType.Device
                    }
                },
                TargetTypeInfo = new TargetTypeInfo(),
                ViewName = "",
                TriggerEvent = 0,
                SendNotification = false,
            };

            List<TaskListResult> tasks = new()
            {
                task1
            };

            // Both setups key on the same taskIds array instance that the service call receives
            // below.
            mockTaskDataAccess.Setup(x => x.UpdateTaskToCancelling(taskIds))
                .Returns(expected);
            mockTaskDataAccess.Setup(x => x.GetTasksByIds(taskIds)).Returns(tasks);

            //Action
            var actual = taskService.UpdateTaskToCancelled(taskIds);

            //Assert
            ClassicAssert.AreEqual(expected, actual);
        }

        /// <summary>
        /// Checks that the progress update is forwarded and that the data access result comes back
        /// unchanged.
        /// </summary>
        [Test]
        [TestCase()]
        public void ReportOperationProgress_OnDefault()
        {
            //Arrange
            int expected = 1;
            // Only the operation id and progress are set. All other properties keep their
            // defaults.
            OperationProgressUpdate operationProgress = new()
            {
                OperationId = 1,
                Progress = OperationProgress.InProgress
            };

            // Matches only if the service passes this same OperationProgressUpdate instance
            // through.
            mockTaskDataAccess.Setup(x => x.UpdateOperationProgress(operationProgress))
                .Returns(expected);

            //Action
            int actual = taskService.ReportOperationProgress(operationProgress);

            //Assert
            ClassicAssert.AreEqual(expected, actual);
        }

        /// <summary>
        /// Checks that editing returns the data access flag for the given id and the shared
        /// createTask.
        /// </summary>
        [Test]
        [TestCase()]
        public void EditTask_OnDefault()
        {
            //Arrange
            int taskId = 1;
            bool expected = true;

            // The arguments must equal 1 and the same createTask reference, otherwise Moq returns
            // false.
            mockTaskDataAccess.Setup(x => x.EditTask(taskId, createTask)).Returns(expected);

            //Action
            var actual = taskService.EditTask(taskId, createTask);

            //Assert
            ClassicAssert.AreEqual(expected, actual);
        }

        /// <summary>
        /// Checks that deletion succeeds when every requested task is in the Created or Scheduled
        /// state.
        /// </summary>
        [Test]
        [TestCase()]
        public void DeleteTasks_OnDefault()
        {
            //Arrange
            int[] taskIds = { 1, 2 };
            // Maps each requested id to a status so the service can inspect it before deleting.
            // Both ids from taskIds are covered.
            Dictionary<int, Status> taskStatuses = new()
            {
                { 1, Status.Created },
                { 2, Status.Scheduled }
            };

            // GetTasksStatus and DeleteTasks both receive this same array instance.
            mockTaskDataAccess.Setup(x => x.GetTasksStatus(taskIds)).Returns(taskStatuses);

            bool expected = true;

            // Returning true here is what the test expects back from the service.
            mockTaskDataAccess.Setup(x => x.DeleteTasks(taskIds)).Returns(expected);

            //Action
            var actual = taskService.DeleteTasks(taskIds);

            //Assert
            ClassicAssert.AreEqual(expected, actual);
        }

        /// <summary>
        /// Checks only that a task looked up by id comes back non-null.
        /// </summary>
        [Test]
        [TestCase()]
        public void GetTaskByTaskId_OnDefault()
        {
            //Arrange
            int taskId = 1;
            // DateTime.Now.Millisecond is the millisecond component, 0 to 999, not an epoch time.
            // At 10:15:30.345 both times become 345.
            TaskListResult expected = new()
            {
                TaskId = 1,
                TaskName = "Test",
                CreatedBy = "Alex",
                StatusId = (int)Status.Pending,
                ScheduledTime = DateTime.Now.Millisecond,
                CreateTime = DateTime.Now.Millisecond,
                JsonDefinitions = "{\"TaskName\": \"Set System Settings and Restart Devices\"}",
            };

            mockTaskDataAccess.Setup(x => x.GetTaskByTaskId(taskId)).Returns(expected);

            //Action
            var actual = taskService.GetTaskByTaskId(taskId);

            //Assert
            ClassicAssert.IsNotNull(actual);
        }

        /// <summary>
        /// ExecuteTask returns nothing, so the test passes as long as the call completes without
        /// throwing.
        /// </summary>
        [Test]
        [TestCase()]
        public void ExecuteTask_OnDefault()
        {
            //Arrange
            int taskId = 1;
            // Same shape as the lookup test, but the definition text uses unquoted keys and
            // values.
            TaskListResult expected = new()
            {
                TaskId = 1,
                TaskName = "Test",
                CreatedBy = "Alex",
                StatusId = (int)Status.Pending,
                ScheduledTime = DateTime.Now.Millisecond,
                CreateTime = DateTime.Now.Millisecond,
                JsonDefinitions = "{TaskName: Set System Settings and Restart Devices}",
            };

            // Supplies the task the service reads when executing id 1.
            mockTaskDataAccess.Setup(x => x.GetTaskByTaskId(taskId)).Returns(expected);

            //Action
            taskService.ExecuteTask(taskId);

            //Assert
            ClassicAssert.IsNotNull(taskId);
        }

        /// <summary>
        /// Checks that download details for an id come back non-null.
        /// </summary>
        [Test]
        [TestCase()]
        public void GetOperationDetailsForDownload_OnDefault()
        {
            //Arrange
            int id = 1;

            // A single row whose fields use the lower-case names of OperationDetailsDownload. The
            // integers are passed as they are.
            var expected = new List<OperationDetailsDownload> {
                new()
                {
                    operation_type=2,
                    status="Suceeded",
                    target="test_device",
                    targetType=0
                }
            };

            mockTaskDataAccess.Setup(x => x.GetOperationDetailsForDownload(id))
                .Returns(expected);

            //Action
            var actual = taskService.GetOperationDetailsForDownload(id);

            //Assert
            ClassicAssert.IsNotNull(actual);
        }

        /// <summary>
        /// Checks that requesting an operation of a given type yields a non-null result.
        /// </summary>
        [Test]
        [TestCase()]
        public void RequestAssignOperation_OnDefault()
        {
            //Arrange
            int id = 1;
            OperationType OperationType = OperationType.SetOperationalMode;

            // Same task shape as the execute test, stubbed for id 1.
            TaskListResult expected = new()
            {
                TaskId = 1,
                TaskName = "Test",
                CreatedBy = "Alex",
                StatusId = (int)Status.Pending,
                ScheduledTime = DateTime.Now.Millisecond,
                CreateTime = DateTime.Now.Millisecond,
                JsonDefinitions = "{TaskName: Set System Settings and Restart Devices}",
            };

            mockTaskDataAccess.Setup(x => x.GetTaskByTaskId(id)).Returns(expected);

            // A fresh instance, so this setup only matches the service's argument if
            // CreateOperation compares equal by value.
            CreateOperation createOperation = new()
            {
                operationType = OperationType,
                progress = 0,
                retryAttempts = 2,
                taskId = 1,
                status = (int)Status.Pending,
                target = "test_device",
            };

            int operation_id = 1;
            // The id the data access returns for a created operation in this test.
            mockTaskDataAccess.Setup(x => x.CreateOperation(createOperation)).Returns(operation_id);

            var expectedOperation = new AssignOperationResult()
            {
                OperationId = 1,
                Type = OperationType.Report,
                Target = new OperationTarget
                {
                    Target = "test_device",
                    TargetType = TargetType.Device
                }
            };

            //Action
            var actual = taskService.RequestAssignOperation(OperationType);

            //Assert
            ClassicAssert.IsNotNull(actual);
        }

        /// <summary>
        /// Builds a request with empty search lists and stubs the typed list query. The test passes
        /// if the call does not throw.
        /// </summary>
        [Test]
        [TestCase()]
        public void GetTaskListByType_OnDefault()
        {
            //Arrange
            GetTaskListRequest requestObj = new()
            {
                SearchColumns = new List<SearchTaskColumnType>(),
                Conditions = new List<Condition>(),
                SearchValues = new List<string>()
            };

            // A one-operation definition, serialised into the single task of the stubbed response.
            ScheduleTaskRequest taskDef1 = new()
            {
                Operations = new List<Operation> {
                    new() {
                        Type = OperationType.SetSystemSettings
                    }
                },
                Targets = new List<OperationTarget> {
                    new() {
                        Target = "PD_BLOODINCANTATION",
                        TargetType = TargetType.Device
                    }
                }
            };

            var expected = new TaskListUiResponse();

            var taskDefinitions1 = new List<TaskListResult>() {
                new TaskListResult {
                    TaskId = 1,
                    TaskName = "Set System Settings and Restart Devices",
                    CreatedBy = "Alex",
                    StatusId = (int)Status.Pending,
                    ScheduledTime = DateTime.Now.Millisecond,
                    CreateTime = DateTime.Now.Millisecond,
                    JsonDefinitions = JsonConvert.SerializeObject(taskDef1),
                },
            };

            // TaskCount agrees with the single task placed in Tasks.
            expected.TaskCount = 1;
            expected.Tasks = taskDefinitions1;

            mockTaskDataAccess.Setup(x => x.GetTasksByType(new GetTaskListRequest(), null, null))
                .Returns(expected);
            // This setup uses the same requestObj instance and language "en" that the call below
            // passes, with null as the middle argument.
            mockTaskDataAccess.Setup(x => x.GetTasksByType(requestObj, null, "en"))
                .Returns(expected);

            //Action
            taskService.GetTaskListByType(requestObj, "en");
        }

        /// <summary>
        /// No data access setup is made here, so the non-null check relies on what the service
        /// builds from the mock's default returns.
        /// </summary>
        [Test]
        [TestCase()]
        public void GetTaskDetailsByDeviceId_OnDefault()
        {
            //Arrange
            int taskId = 1;
            string deviceId = "test_device";
            // The fully qualified name selects the TaskManager OperationResult type, and the list
            // is filled with one completed report operation.
            var operations = new List<OBROVIK.Utility.DomainModel.TaskManager.OperationResult>();
            List<Utility.DomainModel.TaskManager.OperationResult> expected = operations;
            expected.Add(new Utility.DomainModel.TaskManager.OperationResult()
            {
                OperationId = 1,
                OperationType = OperationType.Report,
                Status = OperationStatus.Succeeded,
                Progress = OperationProgress.Complete,
                RetriesAttempted = 2,
                ResultJson = null
            });

            //Action
            var actual = taskService.GetTaskDetailsByDeviceId(taskId, deviceId, false);

            //Assert
            ClassicAssert.IsNotNull(actual);
        }

        /// <summary>
        /// Checks the id-based overload with an empty conflict list from the data access.
        /// </summary>
        [Test]
        public void GetConflictingTasksInt_OnDefault()
        {
            //Arrange
            List<ConflictingTasks> taskList = new();
            // An empty list, not null, comes back for task 1.
            mockTaskDataAccess.Setup(x => x.GetConflictingTasksForTaskDetail(1)).Returns(taskList);

            //Action
            var actualResult = taskService.GetConflictingTasks(1);

            //Assert
            ClassicAssert.IsNotNull(actualResult);
        }

        /// <summary>
        /// Checks the request-based overload with no data access setups and asserts only on the
        /// runtime type of the result.
        /// </summary>
        [Test]
        public void GetConflictingTasks_OnTargetNotViewOrDevices()
        {
            //Arrange
            TaskScheduleDetailsRequest triggerTasksRequest = new();
            triggerTasksRequest.Targets = new List<OperationTarget>();
            // One OperationTarget instance is added three times, so all three list entries are the
            // same object, and each holds the last value set, DeviceGroup.
            OperationTarget operationToAdd = new();
            operationToAdd.TargetType = TargetType.Device;
            triggerTasksRequest.Targets.Add(operationToAdd);
            operationToAdd.TargetType = TargetType.SerialNumbers;
            triggerTasksRequest.Targets.Add(operationToAdd);
            operationToAdd.TargetType = TargetType.DeviceGroup;
            triggerTasksRequest.Targets.Add(operationToAdd);

            //Action //Asert
            ClassicAssert.IsTrue(taskService.GetConflictingTasks(triggerTasksRequest, -1).GetType() == typeof(List<ConflictingTasks>));
        }

        /// <summary>
        /// NUnit converts each enum case to the int parameter. The test passes if the call does not
        /// throw for any run schedule.
        /// </summary>
        [Test]
        [TestCase(TaskRunSchedule.Trigger)]
        [TestCase(TaskRunSchedule.Schedule)]
        [TestCase(TaskRunSchedule.Drag)]
        public void GetConflictingTasks_OnDeviceIds(int schedule)
        {
            //Arrange
            TaskScheduleDetailsRequest triggerTasksRequest = new TaskScheduleDetailsRequest();
            OperationTarget operationToAdd = new OperationTarget();
            triggerTasksRequest.Targets = new List<OperationTarget>
            {
                operationToAdd
            };

            // Drag uses a device target named "mytarget". The other schedules use a serial-number
            // target "1".
            if (schedule == (int)TaskRunSchedule.Drag)
            {
                operationToAdd.TargetType = TargetType.Device;
                operationToAdd.Target = "mytarget";
            }
            else
            {
                operationToAdd.TargetType = TargetType.SerialNumbers;
                operationToAdd.Target = "1";
            }
            // The int is cast back to the enum. ScheduledTime is in milliseconds, and the setup
            // below converts it with the same MilliSecToDateTime call the comparison needs.
            triggerTasksRequest.RunSchedule = (TaskRunSchedule)schedule;
            triggerTasksRequest.ScheduledTime = 1234567890L;
            triggerTasksRequest.TriggerDefinition = new TriggerDefinition();


            var conflictingTaskList = new List<ConflictingTasks>();
            var deviceIdsList = new List<string>();
            deviceIdsList.Add("mytarget");

            // The three setups cover the active, scheduled and triggered device queries, all with
            // id -1 and a device list holding only "mytarget".
            mockTaskDataAccess.Setup(x => x.GetActiveConflictingTasksByDeviceIds(deviceIdsList, -1)).Returns(conflictingTaskList);

            mockTaskDataAccess.Setup(x => x.GetScheduledConflictingTasksByDeviceIds(deviceIdsList, triggerTasksRequest.ScheduledTime.MilliSecToDateTime(), -1)).Returns(conflictingTaskList);

            mockTaskDataAccess.Setup(x => x.GetTriggeredConflictingTasksByDeviceIds(deviceIdsList, triggerTasksRequest.TriggerDefinition, -1)).Returns(conflictingTaskList);

            // -1 is passed the same way as in the setups above.
            taskService.GetConflictingTasks(triggerTasksRequest, -1);

            //Assert
            ClassicAssert.IsTrue(true);
        }

        /// <summary>
        /// Runs the view-based conflict check for the Trigger and Schedule cases. Only completion
        /// without an exception is checked.
        /// </summary>
        [Test]
        [TestCase(TaskRunSchedule.Trigger)]
        [TestCase(TaskRunSchedule.Schedule)]
        public void GetConflictingTasks_OnView(int schedule)
        {
            //Arrange
            TaskScheduleDetailsRequest triggerTasksRequest = new TaskScheduleDetailsRequest();

            OperationTarget operationToAdd = new OperationTarget();
            triggerTasksRequest.Targets = new List<OperationTarget>
            {
                operationToAdd
            };

            // Both branches assign the same serial-number target.
            if (schedule == 0)//Drag
            {
                operationToAdd.TargetType = TargetType.SerialNumbers;
                operationToAdd.Target = "1";
            }
            else
            {
                operationToAdd.TargetType = TargetType.SerialNumbers;
                operationToAdd.Target = "1";
            }
            triggerTasksRequest.RunSchedule = (TaskRunSchedule)schedule;
            triggerTasksRequest.ScheduledTime = 1234567890L;
            triggerTasksRequest.TriggerDefinition = new TriggerDefinition();

            var conflictingTaskList = new List<ConflictingTasks>();

            // The scheduled and triggered view queries are stubbed for view id 2, with the
            // converted ScheduledTime and the same TriggerDefinition instance.
            mockTaskDataAccess.Setup(x => x.GetScheduledConflictingByView(2, triggerTasksRequest.ScheduledTime.MilliSecToDateTime(), -1)).Returns(conflictingTaskList);

            mockTaskDataAccess.Setup(x => x.GetTriggeredConflictingByView(2, triggerTasksRequest.TriggerDefinition, -1)).Returns(conflictingTaskList);

            // The result is discarded, and the assertion below always holds.
            taskService.GetConflictingTasks(triggerTasksRequest, -1);

            //Assert
            ClassicAssert.IsTrue(true);
        }
    }
}
