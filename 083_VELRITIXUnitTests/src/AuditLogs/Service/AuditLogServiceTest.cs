/*
 * Unit tests for the audit log service, each run against a service built in SetUp from fresh Moq
 * mocks of its seven dependencies. Each test stubs only the data-access or file-storage calls its
 * scenario needs, calls one service method, and checks the return value, whether the call throws,
 * or which data-access calls were made. The other mocks have no setups and are loose, so their
 * members return Moq defaults instead of failing.
 */
using Microsoft.Extensions.Logging;
using VELRITIX.Service.AuditLog.Scheduler.Abstract;
using VELRITIX.Service.AuditLog.Services;
using VELRITIX.Service.AuditLog.Services.Abstract;
using Moq;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.AuditLog.Models;
using OBROVIK.Utility.AuditLogCore.Abstract;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Resources;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Collections.Generic;

namespace VELRITIX.UnitTests.AuditLogs.Service
{
    public class AuditLogServiceTest
    {
        #region Setup

        private Mock<IAuditLogDataAccess> mockedAuditLogDataAccess;
        private IAuditLogService target;
        private Mock<ILogger<VELRITIX.Service.AuditLog.Services.Abstract.IAuditLogService>> mockedLogger;
        private Mock<IResourceManager> mockedResourceManager;
        private Mock<IAuditLogManager> auditManagedServiceStorageManagerMock;
        private Mock<VELRITIX.Service.AuditLog.Scheduler.Abstract.IAuditLogScheduler> auditManagedLogSchedulerMock;
        private Mock<IFileStorage> fileStorageMock;
        private Mock<IAuditEmailSender> emailSender;


        /// <summary>
        /// NUnit runs this before every test, so each test gets new mocks and no setup or recorded
        /// call carries over. The constructor takes the mocks in this order: logger, data access,
        /// resource manager, log manager, scheduler, file storage, email sender.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            mockedAuditLogDataAccess = new Mock<IAuditLogDataAccess>();
            mockedLogger = new Mock<ILogger<IAuditLogService>>();
            mockedResourceManager = new Mock<IResourceManager>();
            auditManagedServiceStorageManagerMock = new Mock<IAuditLogManager>();
            auditManagedLogSchedulerMock = new Mock<IAuditLogScheduler>();
            fileStorageMock = new Mock<IFileStorage>();
            emailSender = new Mock<IAuditEmailSender>();

            target = new AuditLogService(mockedLogger.Object, mockedAuditLogDataAccess.Object, mockedResourceManager.Object, auditManagedServiceStorageManagerMock.Object, auditManagedLogSchedulerMock.Object, fileStorageMock.Object, emailSender.Object);
        }


        #endregion Setup

        #region Test Methods



        [Test]
        [TestCase()]
        public void GetAuditLogs_OnDefault()
        {
            // A zero span is passed. The data-access stub below matches any DateTime, so both
            // entries come back whatever cutoff the service derives from the span, and the
            // assertion only checks that the result is not null.
            var val = TimeSpan.Zero;
            var entity = new List<AuditLogInfo>
            {
                new AuditLogInfo()
                {
                    timeStamp = new DateTime(2016, 1, 18), description = "test", userName = "admin",
                    eventType = OBROVIK.DataAccess.Data.AuditLog.Models.EventType.LOGIN_REQUEST, outcome = OBROVIK.DataAccess.Data.AuditLog.Models.Outcome.SUCCESS
                },
                new AuditLogInfo()
                {
                    timeStamp = new DateTime(2016, 2, 18), description = "test", userName = "admin",
                    eventType = OBROVIK.DataAccess.Data.AuditLog.Models.EventType.LOGIN_ATTEMPT, outcome = OBROVIK.DataAccess.Data.AuditLog.Models.Outcome.SUCCESS
                }
            };
            mockedAuditLogDataAccess.Setup(x => x.GetAuditLogs(It.IsAny<DateTime>())).Returns(entity);

            ClassicAssert.IsNotNull(target.GetAuditLogs(val, false));
        }

        [Test]
        public void DeleteOldLogs_ExportFails_ExpiredLogsAreNotDeleted()
        {
            mockedAuditLogDataAccess.Setup(x => x.GetAuditLogs(It.IsAny<DateTime>())).Returns(new List<AuditLogInfo>
            {
                new AuditLogInfo() { timeStamp = new DateTime(2016, 1, 18), description = "test", userName = "admin" }
            });
            // ThrowsAsync returns a faulted task rather than throwing at the call, so the
            // exception surfaces only when the service awaits or waits on it; Assert.Catch below
            // accepts any Exception type that escapes DeleteOldLogs.
            fileStorageMock.Setup(x => x.StoreFile(It.IsAny<OBROVIK.Utility.FileStorage.Models.FileDescriptor>())).ThrowsAsync(new Exception("Unable to write the file using FileStorage."));

            Assert.Catch(() => target.DeleteOldLogs(true, OBROVIK.Utility.DomainModel.AuditLog.LogStoragePeriod.Month, "admin"));

            // The logs were not archived, so they must still be in the database.
            mockedAuditLogDataAccess.Verify(x => x.DeleteAuditLogs(It.IsAny<DateTime>()), Times.Never);
        }

        [Test]
        public void SendDailyReport_NoEmailSettingsStored_ReturnsWithoutError()
        {
            // Only the two-date overload is stubbed, and its one entry is timed one hour before
            // today's midnight, e.g. 23:00 yesterday. The email sender and resource manager have
            // no setups, so the service gets default values from them and must still return
            // without throwing.
            mockedAuditLogDataAccess.Setup(x => x.GetAuditLogs(It.IsAny<DateTime>(), It.IsAny<DateTime>())).Returns(new List<AuditLogInfo>
            {
                new AuditLogInfo() { timeStamp = DateTime.Today.AddHours(-1), description = "test", userName = "admin" }
            });

            Assert.DoesNotThrow(() => target.SendDailyReport());
        }

        [Test]
        public void ConstructAuditLogsZipPackage_QuoteInDescription_IsEscapedInTheCsv()
        {
            var logs = new Dictionary<string, List<AuditLogInfo>>
            {
                ["20161"] = new List<AuditLogInfo> { new AuditLogInfo() { timeStamp = new DateTime(2016, 1, 18), description = "say \"hi\"", userName = "admin" } }
            };

            // The returned stream is opened as a zip archive, and its first entry is read to the
            // end as text.
            using var zip = new System.IO.Compression.ZipArchive(target.ConstructAuditLogsZipPackage(logs, System.Globalization.CultureInfo.InvariantCulture));
            var csv = new System.IO.StreamReader(zip.Entries[0].Open()).ReadToEnd();

            // CSV quoting doubles each embedded quote and wraps the field in quotes, so say "hi"
            // must appear as "say ""hi""". The expected tail also fixes the user name as the
            // second-to-last column, the description as the last, and CRLF as the row end.
            Assert.That(csv, Does.EndWith("\"admin\",\"say \"\"hi\"\"\"\r\n"));
        }

        #endregion Test Methods
    }
}
