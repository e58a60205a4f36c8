/*
 * Tests the audit log controller with a mocked logger, service and manager, which are recreated
 * before each test and wrapped in a mock controller context. One test checks that downloading logs
 * returns a non-null result. Another makes the service throw on a settings update and expects the
 * controller to answer with status 500.
 */
using VELRITIX.Service.AuditLog.Controllers;
using VELRITIX.Service.AuditLog.Services.Abstract;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.DataAccess.Data.AuditLog.Models;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Collections.Generic;

namespace VELRITIX.UnitTests.AuditLogs.Controllers
{
    public class AuditLogControllerTest
    {
        #region Setup

        private Mock<ILogger<AuditLogController>> _logger;
        private Mock<IAuditLogService> _auditLogService;
        private AuditLogController _auditLogController;
        private Mock<IAuditLogManager> _auditLogManager;
        private MockControllerContext _mockController;

        [SetUp]
        public void SetUp()
        {
            _auditLogService = new Mock<IAuditLogService>();
            _logger = new Mock<ILogger<AuditLogController>>();
            _auditLogManager = new Mock<IAuditLogManager>();
            _auditLogController = new AuditLogController(_logger.Object, _auditLogService.Object, _auditLogManager.Object);
            // Built after the controller because it takes the controller instance.
            _mockController = new MockControllerContext(_auditLogController);
        }

        #endregion

        #region DownloadAuditLogsTestCase
        [Test]
        [TestCase]
        public void DownloadAuditLogs_OnDefault()
        {
            TimeSpan utcOffsetDateTime = new TimeSpan();
            List<AuditLogInfo> auditLogData = new()
            {
                new AuditLogInfo
                {
                    timeStamp = new DateTime(2016,1,18),
                    description = "test",
                    userName = "admin",
                    eventType = (EventType)300,
                    outcome = Outcome.Success
                },
                new AuditLogInfo
                {
                    timeStamp =new DateTime(2016,2,18),
                    description = "test",
                    userName = "admin",
                    eventType = (EventType)200,
                    outcome = Outcome.Success
                }
            };

            ClassicAssert.IsNotNull(_auditLogController.DownloadLogs());
        }

        [Test]
        public void UpdateAuditLogSettings_ServiceThrows_AnswersAnError()
        {
            // It.IsAny matches every settings argument, so the controller's call throws whatever
            // instance it passes.
            _auditLogService.Setup(x => x.UpdateAuditLogSettings(It.IsAny<OBROVIK.Utility.DomainModel.AuditLog.AuditLogSettings>())).Throws(new Exception("database unavailable"));

            var result = _auditLogController.UpdateAuditLogSettings(new OBROVIK.Utility.DomainModel.AuditLog.AuditLogSettings());

            // The cast reads the status code whatever the concrete result type is. If the result
            // does not implement IStatusCodeActionResult, the cast throws InvalidCastException and
            // the test fails.
            Assert.That(((Microsoft.AspNetCore.Mvc.Infrastructure.IStatusCodeActionResult)result).StatusCode, Is.EqualTo(500));
        }
        #endregion
    }
}
