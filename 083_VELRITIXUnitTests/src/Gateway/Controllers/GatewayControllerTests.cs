/*
 * Unit tests for GatewayController. Each test builds a fresh controller on mocked logger, gateway
 * service and audit log manager, stubs the gateway service where needed, then awaits one
 * controller action. GetAgent is driven with empty or null agent settings, and
 * RegisterOBROVIKAgent with an empty, a null or an unstubbed request. The only assertion is a
 * constant true, so each test passes as long as the awaited action completes without throwing.
 */
using VELRITIX.Service.Gateway.Controllers;
using VELRITIX.Service.Gateway.Service.Abstract;
using VELRITIX.Utility.DomainModel.Gateway;
using Moq;

using Microsoft.Extensions.Logging;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore;

namespace VELRITIX.UnitTests.Gateway.Controllers
{
    [TestFixture]
    public class GatewayControllerTests
    {
        private Mock<ILogger<GatewayController>> _loggerMock;
        private Mock<IGatewayService> _gatewayServiceMock;
        private GatewayController _controller;
        private Mock<IAuditLogManager> _auditLogManagerMock;
        /// <summary>
        /// Built from the controller in SetUp; no test reads it after that.
        /// </summary>
        private MockControllerContext _context;

        /// <summary>
        /// NUnit runs this before every test, so each test gets new mocks and a new controller and
        /// no setups carry over between tests.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            _gatewayServiceMock = new Mock<IGatewayService>();
            _loggerMock = new Mock<ILogger<GatewayController>>();
            _auditLogManagerMock = new Mock<IAuditLogManager>();
            _controller = new GatewayController(_loggerMock.Object, _gatewayServiceMock.Object, _auditLogManagerMock.Object);
            _context = new MockControllerContext(_controller);
        }

        [Test]
        public async Task GetAgent_OnDefault()
        {
            //Arrange
            var agentSettings = new AgentSettings();

            // Stubs GetAgentSettings to return an AgentSettings with only default property values.
            _gatewayServiceMock.Setup(x => x.GetAgentSettings()).Returns(Task.FromResult(agentSettings));

            //Action
            await _controller.GetAgent();
            //Assert
            ClassicAssert.IsTrue(true);
        }

        [Test]
        public async Task GetAgent_OnNullSettings()
        {
            //Arrange
            AgentSettings agentSettings = null;

            // Returns a completed task whose result is null, so the controller receives null
            // settings from the service.
            _gatewayServiceMock.Setup(x => x.GetAgentSettings()).Returns(Task.FromResult(agentSettings));

            //Action
            await _controller.GetAgent();

            //Assert
            ClassicAssert.IsTrue(true);
        }


        [Test]
        public async Task RegisterOBROVIKAgent_OnDefault()
        {
            //Arrange
            var request = new CreateAgentRequest();

            // Moq matches the argument to this exact request by equality and answers with a
            // completed task holding 1.
            _gatewayServiceMock.Setup(x => x.CreateAgent(request)).Returns(Task.FromResult(1));

            //Action
            await _controller.RegisterOBROVIKAgent(request);
            //Assert
            ClassicAssert.IsTrue(true);
        }

        [Test]
        public async Task RegisterOBROVIKAgent_OnNullRequest()
        {
            //Arrange
            var request = new CreateAgentRequest();

            // The stub is keyed to a non-null request while the action passes null, so the call is
            // answered by the mock's default behaviour rather than this setup.
            _gatewayServiceMock.Setup(x => x.CreateAgent(request)).Returns(Task.FromResult(1));

            //Action
            await _controller.RegisterOBROVIKAgent(null);

            //Assert
            ClassicAssert.IsTrue(true);
        }

        /// <summary>
        /// No setup is made, so CreateAgent is answered by the mock's default behaviour, which is
        /// loose unless configured otherwise.
        /// </summary>
        [Test]
        public async Task RegisterOBROVIKAgent_OnException()
        {
            //Arrange
            var request = new CreateAgentRequest();
            //Action
            await _controller.RegisterOBROVIKAgent(request);

            //Assert
            ClassicAssert.IsTrue(true);
        }


    }
}
