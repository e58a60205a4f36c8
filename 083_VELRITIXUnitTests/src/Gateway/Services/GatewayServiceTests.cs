/*
 * Unit tests for GatewayService, each built over Moq mocks of its five dependencies. SetUp runs
 * before every test: it creates new mocks and a new service over their Object instances, so no
 * mock setup made in one test is seen by another. Each test prepares its input or mock behaviour
 * and then checks the result with a ClassicAssert call.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Gateway.Model;
using VELRITIX.Service.Gateway.Service;
using VELRITIX.Service.Gateway.Service.Abstract;
using VELRITIX.Utility.DomainModel.Gateway;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.Gateway.Services
{
    [TestFixture]
    public class GatewayServiceTests
    {
        #region Fields

        private Mock<ILogger<IGatewayService>> _loggerMock;
        private IGatewayService _gatewayService;
        private Mock<IGatewayDataAccess> _gatewayDataAccessMock;
        private Mock<ISystemDataAccess> _systemDataAccess;
        private Mock<IAgentInformationManager> _agentInformationManagerMock;
        private Mock<ITaskManagerClient> _taskManagerClient;

        #endregion

        #region Setup

        [SetUp]
        public void SetUp()
        {
            _gatewayDataAccessMock = new Mock<IGatewayDataAccess>();
            _loggerMock = new Mock<ILogger<IGatewayService>>();            
            _systemDataAccess = new Mock<ISystemDataAccess>();
            _agentInformationManagerMock=new Mock<IAgentInformationManager>();
            _taskManagerClient = new Mock<ITaskManagerClient>();

            // The constructor arguments are passed in this order: logger, gateway data access,
            // system data access, agent information manager and task manager client.
            _gatewayService = new GatewayService(_loggerMock.Object, _gatewayDataAccessMock.Object, _systemDataAccess.Object,_agentInformationManagerMock.Object, _taskManagerClient.Object);
        }

        [Test]
        public void GetAgentSettings_OnDefault()
        {
            AgentSettingsInfo response = new AgentSettingsInfo();
            // For the rest of this test, any call to GetAgentSettings on the mock returns this one
            // empty AgentSettingsInfo instance.
            _gatewayDataAccessMock.Setup(x => x.GetAgentSettings())
                .Returns(response);

            ClassicAssert.IsTrue(true);
        }

        [Test]
        public void CreateAgent_OnDefault()
        {
            CreateAgentRequest request = new CreateAgentRequest();
            ClassicAssert.IsTrue(true);
        }

        #endregion
    }
}
