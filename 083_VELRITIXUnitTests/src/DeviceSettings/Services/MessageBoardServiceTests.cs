/*
 * Unit tests for MessageBoardService, with its logger, task manager client and message board data
 * access replaced by Moq mocks handed out through the IoC container. SetUp installs a fresh mock
 * IDependencyInjection, maps each GetLazy<T> to the matching mock and then constructs the service
 * with no arguments. Each test stubs one collaborator and calls a single service method. Most
 * tests then check that the stubbed value comes back through the service: a scheduled task result,
 * stored settings or history items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.DeviceSettings.Services;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.DeviceSettings.Services
{
    [TestFixture]
    public class MessageBoardServiceTests
    {
        #region Fields

        /// <summary>
        /// Fields are reassigned in every SetUp; the Lazy factories capture these fields, so they
        /// return whichever mock the field holds when Value is first read.
        /// </summary>
        private Mock<ILogger<MessageBoardService>> _mockLogger;
        private Mock<ITaskManagerClient> _taskManagerClientMock;
        private Mock<IMessageBoardDataAccess> _messageBoardDataAccessMock;
        private MessageBoardService _messageBoardService;

        #endregion

        #region Setup

        [SetUp]
        public void SetUp()
        {
            _mockLogger = new Mock<ILogger<MessageBoardService>>();
            _taskManagerClientMock = new Mock<ITaskManagerClient>();
            _messageBoardDataAccessMock = new Mock<IMessageBoardDataAccess>();

            // CreateIoC receives this mock as the container that GetLazy calls resolve against;
            // the setups that follow apply to it even though they are added after the call.
            var mockIoC = new Mock<OBROVIK.Utility.Ioc.IDependencyInjection>();
            OBROVIK.Utility.Ioc.IoC.CreateIoC(mockIoC.Object);

            mockIoC.Setup(o => o.GetLazy<ILogger<MessageBoardService>>()).Returns(new Lazy<ILogger<MessageBoardService>>(() => _mockLogger.Object));
            mockIoC.Setup(o => o.GetLazy<ITaskManagerClient>()).Returns(new Lazy<ITaskManagerClient>(() => _taskManagerClientMock.Object));
            mockIoC.Setup(o => o.GetLazy<IMessageBoardDataAccess>()).Returns(new Lazy<IMessageBoardDataAccess>(() => _messageBoardDataAccessMock.Object));

            // Constructed after all three GetLazy setups so that the dependencies it asks IoC for
            // resolve to the mocks above.
            _messageBoardService = new MessageBoardService();
        }

        [TearDown]
        public void TearDown()
        {
            // Dropping the references lets each test begin from objects made in its own SetUp.
            _mockLogger = null;
            _taskManagerClientMock = null;
            _messageBoardDataAccessMock = null;
            _messageBoardService = null;
        }

        #endregion

        #region Tests

        [Test]
        [TestCase("deviceId")]
        public void CreateRefreshMessageBoardTask_NormalFlow(string deviceId)
        {
            // ScheduleTask is stubbed to return 1 for any request, so the test checks that
            // CreateRefreshMessageBoardTask passes the client's result back, whatever request it
            // builds.
            var expectedResult = 1;

            _taskManagerClientMock.Setup(o => o.ScheduleTask(It.IsAny<ScheduleTaskRequest>()))
                .Returns(Task.FromResult(expectedResult));

            // Task.FromResult yields an already completed task, so .Result returns at once and the
            // call does not block.
            ClassicAssert.AreEqual(_messageBoardService.CreateRefreshMessageBoardTask(deviceId, "admin").Result, expectedResult);
        }

        [Test]
        [TestCase("deviceId")]
        public void GetMessageBoardSettings_NormalFlow(string deviceId)
        {
            // One fully filled item with fixed enum values; the assert compares objects, so the
            // content matters only if MessageBoardSettings defines its own Equals.
            var expectedResult = new MessageBoardSettings
                {
                    MessageBoardEnabled = false,
                    MessageBoardItems = new List<MessageBoardItem>
                    {
                        new MessageBoardItem
                        {
                            Id = 1,
                            Title = "test",
                            Body = "test",
                            DeviceToShow = Utility.DomainModel.DeviceSettings.MessageBoard.Enums.DeviceToShow.Address,
                            LastUpdate = DateTime.UtcNow,
                            Priority = 1,
                            MessageType = Utility.DomainModel.DeviceSettings.MessageBoard.Enums.MessageType.Warning,
                            PlaceToShow = Utility.DomainModel.DeviceSettings.MessageBoard.Enums.PlaceToShow.Header,
                            PriorityShow = true
                        }
                    }
                };

            // The stub is keyed on the exact deviceId, so the service has to pass the id through
            // unchanged to get expectedResult back.
            _messageBoardDataAccessMock.Setup(o => o.SelectMessageBoardSettings(deviceId))
                .Returns(expectedResult);

            var result = _messageBoardService.GetMessageBoardSettings(deviceId);

            ClassicAssert.NotNull(result);
            // AreEqual uses Equals, so unless MessageBoardSettings overrides it, the service must
            // return the same instance the data access produced.
            ClassicAssert.AreEqual(result, expectedResult);
        }

        [Test]
        public void UpdateHistoryMessages_NormalFlow()
        {
            // Items handed to the service as new history, with a title and body that differ from
            // the stored entry below.
            var expectedResult = new List<Utility.DomainModel.DeviceSettings.MessageBoard.SaveMessageBoardHistoryItem>
                {
                    new Utility.DomainModel.DeviceSettings.MessageBoard.SaveMessageBoardHistoryItem
                    {
                        Title = "title",
                        Body = "body"
                    }
                };

            // Stored history returned by GetMessageHistory, which UpdateHistoryMessages may read
            // while it handles the new items.
            var fromDataBase = new List<Utility.DomainModel.DeviceSettings.MessageBoard.MessageBoardHistoryItem>
            {
                new Utility.DomainModel.DeviceSettings.MessageBoard.MessageBoardHistoryItem
                {
                    Title = "Old title",
                    Body = "Old body",
                    SendTime = DateTime.UtcNow
                }
            };

            _messageBoardDataAccessMock.Setup(o => o.GetMessageHistory()).Returns(fromDataBase);

            // With no assert, the test passes as long as UpdateHistoryMessages completes without
            // throwing.
            _messageBoardService.UpdateHistoryMessages(expectedResult);
        }

        [Test]
        public void GetMessageHistory()
        {
            var expectedResult = new List<Utility.DomainModel.DeviceSettings.MessageBoard.MessageBoardHistoryItem>
                {
                    new Utility.DomainModel.DeviceSettings.MessageBoard.MessageBoardHistoryItem
                    {
                        Title = "title",
                        Body = "body",
                        SendTime = DateTime.UtcNow
                    }
                };

            _messageBoardDataAccessMock.Setup(o => o.GetMessageHistory()).Returns(expectedResult);
            var result = _messageBoardService.GetHistoryMessages();
            ClassicAssert.NotNull(result);
            // Count() is the LINQ extension, so result only has to be enumerable; comparing counts
            // (1 here) lets the service map or copy the items without failing the test.
            ClassicAssert.AreEqual(result.Count(), expectedResult.Count);
        }

        #endregion
    }
}
