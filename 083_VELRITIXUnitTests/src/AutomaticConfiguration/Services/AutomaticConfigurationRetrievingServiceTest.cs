/*
 * Tests that the configuration retrieving service turns a device id, a creator and a feature list
 * into a task scheduled through the task manager client, and returns that client's task id. SetUp
 * builds the service over a mocked logger and client before each test, and TearDown clears both
 * references.
 */
using Microsoft.Extensions.Logging;
using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;
using VELRITIX.Manager.AutomaticConfiguration.Service;
using Moq;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager;
using NUnit.Framework;
using System.Collections.Generic;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.AutomaticConfiguration.Services
{
    [TestFixture]
    public class AutomaticConfigurationRetrievingServiceTest
    {
        #region Fields

        private Mock<ITaskManagerClient> _taskManagerClient;
        private AutomaticConfigurationRetrievingService _target;

        #endregion Fields

        #region Methods

        [SetUp]
        public void SetUp()
        {
            var loggerMock = new Mock<ILogger<AutomaticConfigurationRetrievingService>>();
            _taskManagerClient = new Mock<ITaskManagerClient>();
            _target = new AutomaticConfigurationRetrievingService(loggerMock.Object, _taskManagerClient.Object);
        }

        [TearDown]
        public void TearDown()
        {
            _taskManagerClient = null;
            _target = null;
        }
        [Test]
        public void CreateRetrievingFeaturesTask_NormalFlow()
        {
            const int retTaskId = 1;
            const string deviceId = "deviceId";
            const string createdBy = "createdBy";
            var list = new List<RetrieveMultisetFeature> { RetrieveMultisetFeature.DeviceSettings };

            // ScheduleTask answers 1 for any request, so the assertion checks only that the
            // service passes the client's id back unchanged; the request contents are not
            // inspected.
            _taskManagerClient.Setup(tm => tm.ScheduleTask(It.IsAny<ScheduleTaskRequest>())).ReturnsAsync(retTaskId);

            var taskId = _target.CreateRetrievingFeaturesTask(deviceId, createdBy, list).Result;

            ClassicAssert.AreEqual(retTaskId, taskId);
        }

        #endregion Methods
    }
}
