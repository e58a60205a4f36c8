/*
 * Unit tests for ExportService.GenerateReport: each test builds a ReportTemplate, hands it to the
 * SetupReportTemplate helper (and, when the template has a days range, to
 * SetupReportTemplateDaysParameters), calls GenerateReport with fixed tenant, creator and locale
 * values, and checks the returned task result against an OK GenerateReport result. SetUp rebuilds
 * every mock before each test, registers a mocked dependency-injection container through
 * IoC.CreateIoC, and constructs the service from eight of the mocks. The email sender, localizer,
 * analytics reporting and OutOfOperation logger mocks are not constructor arguments; the container
 * mock is the only place they are offered, as direct or lazy lookups.
 */
using VELRITIX.Analytics.Reporting.Abstract;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Worker.Export.Helpers.Reports.Generator;
using VELRITIX.Worker.Export.Services;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.Email;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;
using OBROVIK.Worker.Base.Models;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.UnitTests.ExportReports.Services
{
    [TestFixture]
    public partial class ReportWorkerServiceTests
    {
        /// <summary>
        /// Every mock field is reassigned in SetUp, so setups made in one test never carry over
        /// into the next.
        /// </summary>
        private Mock<ILogger<ExportService>> _loggerReportWorkerServiceMock;
        private Mock<IDeviceDataAccess> _deviceDataAccessMock;
        private Mock<IReportsDataAccess> _reportsDataAccessMock;
        private Mock<IUsersDataAccess> _usersDataAccessMock;
        private Mock<IViewDataAccess> _viewDataAccessMock;
        private Mock<IJobAccountingDataAccess> _jobAccountingDataAccessMock;
        private Mock<IResourceManager> _resourceManagerMock;
        private Mock<IFileStorage> _fileStorageMock;
        private Mock<IEmailSender> _emailSenderMock;
        private Mock<ILocalizer> _localizerMock;
        private Mock<IAnalyticsReporting> _analyticsReportingMock;
        private Mock<ILogger<OutOfOperation>> _loggerOutOfOperationMock;
        /// <summary>
        /// Built fresh in each SetUp from the current mocks, so it never holds mocks from an
        /// earlier test.
        /// </summary>
        private ExportService _service;

        /// <summary>
        /// Fixed inputs shared by all tests. _fileId is never passed to the service; it only fills
        /// the expected OK result.
        /// </summary>
        private readonly int _tenantId = 1;
        private readonly string _createBy = "createBy";
        private readonly string _locale = "locale";
        private readonly string[] _deviceIds = new[] { "deviceId" };
        private readonly string _fileId = "fileId";

        [SetUp]
        public void SetUp()
        {
            _loggerReportWorkerServiceMock = new Mock<ILogger<ExportService>>();
            _deviceDataAccessMock = new Mock<IDeviceDataAccess>();
            _reportsDataAccessMock = new Mock<IReportsDataAccess>();
            _usersDataAccessMock = new Mock<IUsersDataAccess>();
            _viewDataAccessMock = new Mock<IViewDataAccess>();
            _jobAccountingDataAccessMock = new Mock<IJobAccountingDataAccess>();
            _resourceManagerMock = new Mock<IResourceManager>();
            _fileStorageMock = new Mock<IFileStorage>();
            _emailSenderMock = new Mock<IEmailSender>();
            _localizerMock = new Mock<ILocalizer>();
            _analyticsReportingMock = new Mock<IAnalyticsReporting>();
            _loggerOutOfOperationMock = new Mock<ILogger<OutOfOperation>>();

            // Container mock that answers the service's dependency lookups with the mocks created
            // above.
            var iocMock = new Mock<IDependencyInjection>();
            // The setups below still apply after registration, because Moq setups act on the same
            // object that was already handed to IoC.
            IoC.CreateIoC(iocMock.Object);
            iocMock.Setup(o => o.Get<IEmailSender>()).Returns(_emailSenderMock.Object);
            iocMock.Setup(o => o.Get<ILocalizer>()).Returns(_localizerMock.Object);
            // Each Lazy wraps a method group that reads its mock field only when Value is first
            // read. Because these Lazy objects are built after the fields are assigned, they
            // return this test's mocks.
            iocMock.Setup(o => o.GetLazy<ILocalizer>()).Returns(new Lazy<ILocalizer>(Localizer));
            iocMock.Setup(o => o.GetLazy<IAnalyticsReporting>()).Returns(new Lazy<IAnalyticsReporting>(AnalyticsReporting));
            iocMock.Setup(o => o.GetLazy<IReportsDataAccess>()).Returns(new Lazy<IReportsDataAccess>(ReportsDataAccess));
            iocMock.Setup(o => o.GetLazy<ILogger<OutOfOperation>>()).Returns(new Lazy<ILogger<OutOfOperation>>(LoggerOutOfOperation));

            // The argument order here must match the ExportService constructor signature.
            _service = new ExportService(_deviceDataAccessMock.Object,
                                                                _reportsDataAccessMock.Object,
                                                                _usersDataAccessMock.Object,
                                                                _viewDataAccessMock.Object,
                                                                _jobAccountingDataAccessMock.Object,
                                                                _resourceManagerMock.Object,
                                                                _fileStorageMock.Object,
                                                                _loggerReportWorkerServiceMock.Object);
        }

        /// <summary>
        /// Drops the references to the mocks and the service once each test ends.
        /// </summary>
        [TearDown]
        public void TearDown()
        {
            _loggerReportWorkerServiceMock = null;
            _deviceDataAccessMock = null;
            _reportsDataAccessMock = null;
            _usersDataAccessMock = null;
            _viewDataAccessMock = null;
            _resourceManagerMock = null;
            _fileStorageMock = null;
            _emailSenderMock = null;
            _localizerMock = null;
            _loggerOutOfOperationMock = null;
            _service = null;
        }

        /// <summary>
        /// Runs once for each of three file formats on an executive summary device report. The
        /// template has no name, range or recipients, so the test checks only that default values
        /// do not stop generation.
        /// </summary>
        [Test]
        [TestCase(ReportFileFormat.Html)]
        [TestCase(ReportFileFormat.Png)]
        [TestCase(ReportFileFormat.Pdf)]
        public void GenerateReport_OnDefault(ReportFileFormat fileFormat)
        {
            var reportTemplate = new ReportTemplate
            {
                ReportTemplateType = ReportTemplateType.ExecutiveSummary,
                SourceType = ReportSourceType.Device,
                TargetIds = _deviceIds,
                FileFormat = fileFormat
            };

            SetupReportTemplate(reportTemplate);

            // Only Status and StatusInfo are compared below, so the file id carried in the result
            // does not affect the outcome.
            var expectedResult = TaskResultHelper.GetOkResult(SubOperationType.GenerateReport, _fileId);
            var result = _service.GenerateReport(_tenantId, _createBy, _locale);

            ClassicAssert.NotNull(result);
            ClassicAssert.AreEqual(result.Status, expectedResult.Status);
            ClassicAssert.AreEqual(result.StatusInfo, expectedResult.StatusInfo);
        }

        /// <summary>
        /// Report names with an accented letter, an ampersand, an underscore, or an encoding-like
        /// text, each paired with a range type. ReportName and TemplateName receive the same
        /// string.
        /// </summary>
        [OBROVIKTestCaseId("OBROVIK-975_16")]
        [OBROVIKTestCaseId("OBROVIK-975_17")]
        [OBROVIKTestCaseId("OBROVIK-975_18")]
        [OBROVIKTestCaseId("OBROVIK-975_19")]
        [OBROVIKTestCaseId("OBROVIK-975_20")]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [TestCase("filename_1", ReportRangeType.FullHistory)]
        [TestCase("Acción", ReportRangeType.SevenDays)]
        [TestCase("&", ReportRangeType.ThirtyDays)]
        [TestCase("filename_1", ReportRangeType.TwelveMonths)]
        [TestCase("&", ReportRangeType.SixMonths)]
        [TestCase("UTF-8", ReportRangeType.SevenDays)]
        public void GenerateReport_WithSpecialFilename(string reportName, ReportRangeType rangeType)
        {
            var reportTemplate = new ReportTemplate
            {
                ReportTemplateType = ReportTemplateType.DeviceJobHistory,
                SourceType = ReportSourceType.Device,
                TargetIds = _deviceIds,
                FileFormat = ReportFileFormat.Html,
                ReportName = reportName,
                TemplateName = reportName,
                RangeType = rangeType,
                RangeParameters = new ReportRangeParameters
                {
                    StartDateTime = DateTime.UtcNow.AddDays(-1),
                    EndDateTime = DateTime.UtcNow,
                    StartDaysBefore = 366,
                    DaysParameters = new DaysRangeParameters
                    {
                        SelectedDays = SelectedDayOfWeek.Monday,
                        DayStartTime = 0,
                        DayEndTime = (int)new TimeSpan(23, 59, 0).TotalSeconds
                    }
                }
            };

            SetupReportTemplate(reportTemplate);
            // The days parameters are passed to their own helper, separate from the template
            // setup.
            SetupReportTemplateDaysParameters(reportTemplate.RangeParameters.DaysParameters);

            var expectedResult = TaskResultHelper.GetOkResult(SubOperationType.GenerateReport, _fileId);
            var result = _service.GenerateReport(_tenantId, _createBy, _locale);

            ClassicAssert.NotNull(result);
            ClassicAssert.AreEqual(result.Status, expectedResult.Status);
            ClassicAssert.AreEqual(result.StatusInfo, expectedResult.StatusInfo);
        }

        [OBROVIKTestCaseId("OBROVIK-975_28")]
        [OBROVIKTestCaseId("OBROVIK-975_29")]
        [OBROVIKTestCaseId("OBROVIK-975_30")]
        [OBROVIKTestCaseId("OBROVIK-975_31")]
        [OBROVIKTestCaseId("OBROVIK-975_32")]
        [TestCase(ReportRangeType.FullHistory)]
        [TestCase(ReportRangeType.SevenDays)]
        [TestCase(ReportRangeType.ThirtyDays)]
        [TestCase(ReportRangeType.TwelveMonths)]
        [TestCase(ReportRangeType.SixMonths)]
        [TestCase(ReportRangeType.SevenDays)]
        public void GenerateReport_SendEmail_CorrectResult(ReportRangeType rangeType)
        {
            // A single recipient. The template property is spelled Recepients, as in the model.
            List<string> addresses = new List <string> { "test@test.com" };
            var reportTemplate = new ReportTemplate
            {
                ReportTemplateType = ReportTemplateType.DeviceJobHistory,
                SourceType = ReportSourceType.Device,
                TargetIds = _deviceIds,
                FileFormat = ReportFileFormat.Html,
                ReportName = "Test report name",
                TemplateName = "Test template name",
                RangeType = rangeType,
                RangeParameters = new ReportRangeParameters
                {
                    StartDateTime = DateTime.UtcNow.AddDays(-1),
                    EndDateTime = DateTime.UtcNow,
                    StartDaysBefore = 366,
                    DaysParameters = new DaysRangeParameters
                    {
                        SelectedDays = SelectedDayOfWeek.Monday,
                        DayStartTime = 0,
                        DayEndTime = (int)new TimeSpan(23, 59, 0).TotalSeconds
                    }
                },
                Recepients = addresses
            };

            SetupReportTemplate(reportTemplate);
            SetupReportTemplateDaysParameters(reportTemplate.RangeParameters.DaysParameters);

            // The expected email uses the same recipient list as the template, so SendToAddresses
            // holds the same addresses.
            var expectedEmailSettings = new EmailModel()
            {
                Attachments = It.IsAny<EmailAttachment[]>(),
                IsBodyHtml = false,
                Body = It.IsAny<string>(),
                Subject = It.IsAny<string>(),
                SendToAddresses = addresses.ToArray(),
            };

            // A call to Send that matches this setup returns a Success result. The test checks
            // only the task result, not whether Send was called.
            _emailSenderMock.Setup(o => o.Send(expectedEmailSettings, It.IsAny<SmtpServerSettings>()))
                                .Returns(new EmailSendResult() { Reason = Reason.Success });

            var expectedResult = TaskResultHelper.GetOkResult(SubOperationType.GenerateReport, _fileId);
            var result = _service.GenerateReport(_tenantId, _createBy, _locale);

            ClassicAssert.NotNull(result);
            ClassicAssert.AreEqual(result.Status, expectedResult.Status);
            ClassicAssert.AreEqual(result.StatusInfo, expectedResult.StatusInfo);
        }

        /// <summary>
        /// Value factories for the Lazy registrations in SetUp; each returns the mock object held
        /// in its field when it is called.
        /// </summary>
        private IAnalyticsReporting AnalyticsReporting()
        {
            return _analyticsReportingMock.Object;
        }

        private IReportsDataAccess ReportsDataAccess()
        {
            return _reportsDataAccessMock.Object;
        }

        private ILogger<OutOfOperation> LoggerOutOfOperation()
        {
            return _loggerOutOfOperationMock.Object;
        }

        private ILocalizer Localizer()
        {
            return _localizerMock.Object;
        }

    }
}
