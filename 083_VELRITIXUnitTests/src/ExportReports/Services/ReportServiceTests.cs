/*
 * Unit tests for the reports service, built over mocked data access, task manager client and
 * logger. Setup runs before each test, so every test gets fresh mocks and a new service. Template
 * lookups and the paged listing are checked by comparing the Id they return with the object the
 * data-access mock supplies. Report generation is checked three ways, driven by the enabled-status
 * dictionary the mock returns: a missing entry, a disabled entry, and an enabled entry whose
 * scheduled task id comes back as the result.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Reports.Services;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Exceptions;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace VELRITIX.UnitTests.ExportReports.Services
{
    [TestFixture]
    public class ReportServiceTests
    {
        private Mock<ILogger<ReportsService>> _loggerMock;
        private Mock<IReportsDataAccess> _dataAccessMock;
        private Mock<ITaskManagerClient> _taskManagerClientMock;
        private Mock<IFileStorage> _fileStorageMock;

        /// <summary>
        /// The service under test, typed by its interface and rebuilt for each test, so setups on
        /// one test's mocks never leak into another.
        /// </summary>
        private IReportsService _reportsService;

        [SetUp]
        public void SetUp()
        {
            _loggerMock = new Mock<ILogger<ReportsService>>();

            _dataAccessMock = new Mock<IReportsDataAccess>();
            _taskManagerClientMock = new Mock<ITaskManagerClient>();

            _fileStorageMock = new Mock<IFileStorage>();

            var iocMock = new Mock<IDependencyInjection>();
            // The mock is registered first and set up after; Moq setups apply to the same mock
            // object, so any IoC lookup of IFileStorage in these tests gets the file storage mock.
            IoC.CreateIoC(iocMock.Object);
            iocMock.Setup(o => o.Get<IFileStorage>()).Returns(_fileStorageMock.Object);

            _reportsService = new ReportsService(_dataAccessMock.Object, _taskManagerClientMock.Object, _loggerMock.Object);
        }

        #region Get Template
        [Test]
        public void GetTemplate_OnDefault()
        {
            var templateId = 1;

            var templateDbModel = new ReportTemplate
            {
                Id = 1
            };

            _dataAccessMock.Setup(x => x.GetTemplate(templateId))
                .Returns(templateDbModel);

            var result = _reportsService.GetTemplate(templateId);

            ClassicAssert.NotNull(result);
            ClassicAssert.AreEqual(result.Id, templateDbModel.Id);
        }
        #endregion

        #region Get Template Details
        [Test]
        public void GetTemplateDetails_OnDefault()
        {
            var templateId = 1;

            var templateDetails = new ReportTemplateDetails
            {
                Id = 1
            };

            _dataAccessMock.Setup(x => x.GetTemplateDetails(templateId))
                .Returns(templateDetails);

            var result = _reportsService.GetTemplateDetails(templateId);

            ClassicAssert.NotNull(result);
            ClassicAssert.AreEqual(result.Id, templateDetails.Id);
        }
        #endregion

        #region Get Paged
        [Test]
        public void GetTemplatesPage_OnDefault()
        {
            var request = new GetReportTemplatesRequest();
            var page = new ReportTemplatePage { ReportTemplates = new List<ReportTemplateRow>() { new ReportTemplateRow { Id = 1 } } };
            // Any request object matches, but only with the language "en", so the call below must
            // pass "en" for this page to be returned.
            _dataAccessMock.Setup(x => x.GetTemplatesPage(It.IsAny<GetReportTemplatesRequest>(), "en"))
                            .Returns(page);

            var result = _reportsService.GetTemplatesPage(request, "en");

            ClassicAssert.NotNull(result);
            ClassicAssert.AreEqual(result.ReportTemplates.FirstOrDefault().Id, page.ReportTemplates.FirstOrDefault().Id);
        }
        #endregion

        #region Generate Reports
        [Test]
        public void GenerateReports_ThrowsNotFoundException()
        {
            var templateIds = new[] { 1 };

            var enabledScheduledReportStatuses = new Dictionary<int, bool>();

            // An empty dictionary means template 1 has no status entry, which the test expects to
            // end in ReportTemplateNotFoundException.
            _dataAccessMock.Setup(x => x.GetEnabledScheduledReportStatus(templateIds))
                            .Returns(enabledScheduledReportStatuses);

            // It.IsAny<string>() outside a setup just yields null, so the third argument is null
            // here and in the tests below.
            Assert.ThrowsAsync(typeof(ReportTemplateNotFoundException), async () => await _reportsService.GenerateReports(templateIds, "admin", It.IsAny<string>()));
        }

        [Test]
        public void GenerateReports_ThrowsDisabledException()
        {
            var templateIds = new[] { 1 };

            // Template 1 is present but marked false, which the test expects to end in
            // DisabledException rather than not-found.
            var enabledScheduledReportStatuses = new Dictionary<int, bool>
            {
                { 1, false }
            };

            _dataAccessMock.Setup(x => x.GetEnabledScheduledReportStatus(templateIds))
                            .Returns(enabledScheduledReportStatuses);

            Assert.ThrowsAsync(typeof(DisabledException), async () => await _reportsService.GenerateReports(templateIds, "admin", It.IsAny<string>()));
        }

        [Test]
        public void GenerateReports_OnDefault()
        {
            var templateIds = new[] { 1 };

            var enabledScheduledReportStatuses = new Dictionary<int, bool>
            {
                { 1, true }
            };

            _dataAccessMock.Setup(x => x.GetEnabledScheduledReportStatus(templateIds))
                            .Returns(enabledScheduledReportStatuses);

            // The task manager reports 10 for any schedule request; that value is what the service
            // is expected to return for the single enabled template.
            _taskManagerClientMock.Setup(x => x.ScheduleTask(It.IsAny<OBROVIK.Utility.DomainModel.TaskManager.ScheduleTaskRequest>()))
                                    .Returns(Task.FromResult(10));

            // Result blocks until the asynchronous call completes.
            var result = _reportsService.GenerateReports(templateIds, "admin", It.IsAny<string>()).Result;

            ClassicAssert.NotNull(result);
            ClassicAssert.AreEqual(result, 10);
        }
        #endregion
    }
}
