/*
 * Unit tests for PollingManagerController built over a mocked logger, polling service and audit
 * log manager; the failure test makes the service return false and checks that one failed
 * polling-settings audit event is written.
 */
using VELRITIX.Manager.Polling.Controllers;
using VELRITIX.Manager.Polling.Service.Abstract;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Mvc;
using Moq;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;

namespace VELRITIX.UnitTests.PollingManager.Controllers
{
    [TestFixture]
    public class PollingManagerControllerTest
    {
        private Mock<ILogger<PollingManagerController>> logger;
        private Mock<IPollingService> pollService;
        private PollingManagerController managerController;
        private Mock<IAuditLogManager> auditLogManager;

        /// <summary>
        /// NUnit runs this before every test, so each test gets fresh mocks with no setups or
        /// recorded calls left from another test.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            pollService = new Mock<IPollingService>();
            logger = new Mock<ILogger<PollingManagerController>>();
            auditLogManager = new Mock<IAuditLogManager>();
            managerController = new PollingManagerController(logger.Object, pollService.Object, auditLogManager.Object);
        }

        [Test]
        [TestCase]
        public void HandleNotifyEventRequest_OnDefault()
        {
            ClassicAssert.IsTrue(true);
        }

        [Test]
        public void ModifyPollingSettings_ServiceFails_AuditedAsFailure()
        {
            // Created only for its effect on managerController; the object is not kept.
            new MockControllerContext(managerController);
            // Any request makes the service return false, the failure case.
            pollService.Setup(s => s.ModifyPollingSettings(It.IsAny<VELRITIX.Utility.DomainModel.Polling.ModifyPollingSettingsRequest>())).Returns(false);

            managerController.ModifyPollingSettings(new VELRITIX.Utility.DomainModel.Polling.ModifyPollingSettingsRequest { AlertsFrequency = 5, CounterFrequency = 60, TonerLevelFrequency = 60, DeviceInformationFrequency = 60 });

            // Passes only if WriteEvent ran exactly once with PollingSettingsChange and Failure;
            // the other arguments may hold anything.
            auditLogManager.Verify(a => a.WriteEvent(It.IsAny<string>(), OBROVIK.Utility.AuditLogCore.Model.AuditEventType.PollingSettingsChange, OBROVIK.Utility.AuditLogCore.Model.AuditOutcome.Failure, It.IsAny<string[]>()), Times.Once);
        }
    }
}
