/*
 * Checks how RestartService.ConvertToScheduleTaskRequest turns a RestartDevicesDefinitions, which
 * holds a device id list plus restart settings, into a scheduled task request. A new service is
 * built before each test, and each test sets only the fields it checks, leaving the rest at their
 * defaults. Together the tests require a restartDevice operation, the task name and description
 * copied across, one target per device id, an Immediate trigger when no schedule is given, and the
 * given trigger and time kept when one is.
 */
using VELRITIX.Service.Restart.Service;
using VELRITIX.Utility.DomainModel.Restart;
using Moq;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskUi;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.UnitTests.RestartService.Service
{
    [TestFixture]
    public class RestartServiceTests
    {
        /// <summary>
        /// The type is fully qualified because inside this namespace the bare name RestartService
        /// resolves to the enclosing VELRITIX.UnitTests.RestartService namespace.
        /// </summary>
        private VELRITIX.Service.Restart.Service.RestartService _restartService;

        [SetUp]
        public void SetUp()
        {
            var registryClient = new Mock<IRegistryClient>();
            // The service takes no constructor arguments, so each test exercises the conversion on
            // its own.
            _restartService = new VELRITIX.Service.Restart.Service.RestartService();
        }

        [Test]
        public void CreateRestartDefinitions_ValidParameters_CreatedTaskWithRestartOperationType()
        {
            //Arrange
            var expectedOperationType = OperationType.restartDevice;
            // With an empty device list and default settings, the restartDevice operation must
            // still be present.
            var existingDefinitions = new RestartDevicesDefinitions()
            {
                DeviceIds = new List<string>(),
                RestartDefinitions = new RestartDefinitions()
            };

            //Act
            var definitions = _restartService.ConvertToScheduleTaskRequest(existingDefinitions);

            //Assert
            ClassicAssert.IsTrue(definitions.Operations.Any(x => x.Type == expectedOperationType));
        }

        [Test]
        public void CreateRestartDefinitions_RestartDefinitionsWithoutNameAndDescription_DefinitionsWithSpecifiedNameAndDescriptionCreated()
        {
            //Arrange
            var taskName = "NameOfTask";
            var taskDescription = "DescriptionOfTask";
            // TaskName and Description are set inside RestartDefinitions and must appear on the
            // top level of the converted request.
            var existingDefinitions = new RestartDevicesDefinitions()
            {
                RestartDefinitions = new RestartDefinitions()
                {
                    TaskName = taskName,
                    Description = taskDescription,
                },
                DeviceIds = new List<string>()
            };

            //Act
            var definitions = _restartService.ConvertToScheduleTaskRequest(existingDefinitions);

            //Assert
            ClassicAssert.AreEqual(taskName, definitions.TaskName);
            ClassicAssert.AreEqual(taskDescription, definitions.Description);
        }

        [Test]
        public void CreateRestartDefinitions_ValidParameters_CreatedTargetForEachDeviceIdInList()
        {
            //Arrange
            var deviceIds = new List<string> { "DevId1", "DevId2", "DevId3" };
            // Three ids must give exactly three targets. The loop below then requires each id to
            // appear, so a matching count made of wrong or repeated ids still fails.
            var existingDefinitions = new RestartDevicesDefinitions()
            {
                DeviceIds = deviceIds,
                RestartDefinitions = new RestartDefinitions()
            };

            //Act
            var definitions = _restartService.ConvertToScheduleTaskRequest(existingDefinitions);

            //Assert
            ClassicAssert.AreEqual(deviceIds.Count, definitions.Targets.Count);

            foreach (var deviceId in deviceIds)
            {
                ClassicAssert.IsTrue(definitions.Targets.Exists(x => x.Target == deviceId));
            }
        }

        /// <summary>
        /// Schedule is left unset here, and the converted request must carry the Immediate trigger.
        /// </summary>
        [Test]
        public void CreateRestartDefinitions_RestartDefinitionsWithoutSchedule_DefinitionsForImmediateTaskCreated()
        {
            //Arrange
            var existingDefinitions = new RestartDevicesDefinitions()
            {
                DeviceIds = new List<string>(),
                RestartDefinitions = new RestartDefinitions()
            };

            //Act
            var definitions = _restartService.ConvertToScheduleTaskRequest(existingDefinitions);

            //Assert
            ClassicAssert.AreEqual(OBROVIK.Utility.DomainModel.TaskManager.Enum.TaskTrigger.Immediate, definitions.Schedule);
        }

        [Test]
        public void CreateRestartDefinitions_ScheduleSpecifiedInRestartDefinitions_DefinitionsWithCorrectTimeCreated()
        {
            //Arrange
            long time = 12024L;
            // The test checks only that this number comes back unchanged in ScheduleTime together
            // with the Daily trigger.
            var existingDefinitions = new RestartDevicesDefinitions()
            {
                DeviceIds = new List<string>(),
                RestartDefinitions = new RestartDefinitions()
                {
                    Schedule = OBROVIK.Utility.DomainModel.TaskManager.Enum.TaskTrigger.Daily,
                    ScheduleTime = time
                }
            };

            //Act
            var definitions = _restartService.ConvertToScheduleTaskRequest(existingDefinitions);

            //Assert
            ClassicAssert.AreEqual(OBROVIK.Utility.DomainModel.TaskManager.Enum.TaskTrigger.Daily, definitions.Schedule);
            ClassicAssert.AreEqual(time, definitions.ScheduleTime);
        }
    }
}
