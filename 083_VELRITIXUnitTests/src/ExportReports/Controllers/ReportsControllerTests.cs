/*
 * Unit tests for ReportsController, run against Moq mocks of the reports service, export service,
 * logger and request container. SetUp builds a fresh controller before each test, with an
 * HttpContext whose Accept-Language header is "en". Each test arranges a mock return value or
 * exception, calls one action (async ones are blocked on with .Result), then checks the result
 * type and status code. The expected mapping is: Ok carries the service's value, BadRequest is
 * returned for null, empty or non-positive ids, and NotFound is returned when the service throws a
 * not-found exception or returns null.
 */
using VELRITIX.Service.Reports.Controllers;
using VELRITIX.Service.Reports.Services;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Exceptions;
using VELRITIX.Worker.Export.Services;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;
using Moq;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace VELRITIX.UnitTests.ExportReports.Controllers
{
	[TestFixture]
	public sealed class ReportsControllerTests
	{
		/// <summary>
		/// NUnit runs SetUp before every test and replaces all of these, so mock setups made in one
		/// test never leak into the next.
		/// </summary>
		private Mock<ILogger<ReportsController>> _mockLogger;
		private Mock<IRequestContainer> _mockContainer;
		private Mock<IReportsService> _mockReportsService;
		private Mock<IExportService> _mockExportService;
		private ReportsController _controller;
		/// <summary>
		/// Written into the Accept-Language header in SetUp. GetTemplates_OnDefault sets up
		/// GetTemplatesPage with this exact string, so that mock only matches if the controller
		/// passes the header value through to the service.
		/// </summary>
		private const string DefaultLanguage = "en";

		[SetUp]
		public void SetUp()
		{
			_mockReportsService = new Mock<IReportsService>();
			_mockExportService = new Mock<IExportService>();
			_mockLogger = new Mock<ILogger<ReportsController>>();
			
			// Mock Container
			_mockContainer = new Mock<IRequestContainer>();

			// The constructor takes the container, logger, export service and reports service in
			// that order. None of the mocks has setups yet, so unconfigured calls get Moq's
			// default return values.
			_controller = new ReportsController(_mockContainer.Object, _mockLogger.Object, _mockExportService.Object, _mockReportsService.Object);
			// ControllerBase.Request is read from the controller context's HttpContext, so a real
			// DefaultHttpContext must be attached before the header is written below.
			_controller.ControllerContext = new ControllerContext();
			_controller.ControllerContext.HttpContext = new DefaultHttpContext();
			_controller.Request.Headers["Accept-Language"] = new StringValues(DefaultLanguage);

			// The instance is discarded; any effect it has comes from what its constructor does to
			// the controller passed in.
			new MockControllerContext(_controller);
		}

		[TearDown]
		public void TearDown()
		{
			_mockReportsService = null;
			_mockLogger = null;
			_controller = null;
		}

		[Test]
		public void GetTemplates_OnDefault()
		{
			// Arrange
			var request = new GetReportTemplatesRequest();
			var result = new ReportTemplatePage
			{
				ReportTemplates = new List<ReportTemplateRow> { new ReportTemplateRow { Id = 1 } }
			};
			// Moq matches this setup only for this request argument and the "en" language. Any
			// other arguments get the default null, and the cast and count checks below would then
			// fail.
			_mockReportsService.Setup(x => x.GetTemplatesPage(request, DefaultLanguage)).Returns(result);
			
			// Act
			var response = _controller.GetTemplates(request);

			// Assert
			ClassicAssert.NotNull(response);
			var okResponse = response as OkObjectResult;
			ClassicAssert.NotNull(okResponse);
			var resultObject = okResponse.Value as ReportTemplatePage;
			// The page is checked by row count (1) and by the first row's Id (1), not by
			// reference.
			ClassicAssert.AreEqual(resultObject.ReportTemplates.Count(), result.ReportTemplates.Count());
			ClassicAssert.AreEqual(resultObject.ReportTemplates.FirstOrDefault().Id, result.ReportTemplates.FirstOrDefault().Id);
		}

		/// <summary>
		/// A PageNumber of 0 is expected to be rejected before any service call, because no setup
		/// exists for GetTemplatesPage here.
		/// </summary>
		[Test]
		public void GetTemplates_OnInvalidRequest()
		{
			// Arrange
			var request = new GetReportTemplatesRequest()
			{
				PageNumber = 0
			};

			// Act
			var response = _controller.GetTemplates(request);

			// Assert
			ClassicAssert.NotNull(response);
			// If the result is not a BadRequestObjectResult, the cast yields null and the test
			// fails with a NullReferenceException rather than an assertion message.
			ClassicAssert.AreEqual((response as BadRequestObjectResult).StatusCode.Value, 400);
		}

		[Test]
		public void GetTemplate_OnDefault()
		{
			// Arrange
			var id = 1;
			var result = new ReportTemplate
			{
				ReportName = "Test",
			};
			_mockReportsService.Setup(x => x.GetTemplate(id)).Returns(result);

			// Act
			var response = _controller.GetTemplate(id);

			// Assert
			ClassicAssert.NotNull(response);
			var okResponse = response as OkObjectResult;
			ClassicAssert.NotNull(okResponse);
			ClassicAssert.AreEqual((okResponse.Value as ReportTemplate).ReportName, result.ReportName);
		}

		[Test]
		public void GetTemplate_OnInvalidId()
		{
			// Arrange
			int id = 0;

			// Act
			var response = _controller.GetTemplate(id);

			// Assert
			ClassicAssert.NotNull(response);
			ClassicAssert.AreEqual((response as BadRequestObjectResult).StatusCode.Value, 400);
		}

		[Test]
		public void GetTemplate_OnNotFoundTemplate()
		{
			// Arrange
			var id = 1;
			// The service throws instead of returning, so the test passes only if the controller
			// catches ReportTemplateNotFoundException and turns it into a 404
			// NotFoundObjectResult.
			_mockReportsService.Setup(x => x.GetTemplate(id)).Throws(new ReportTemplateNotFoundException());

			// Act
			var response = _controller.GetTemplate(id);

			// Assert
			ClassicAssert.NotNull(response);
			var notFoundResponse = response as NotFoundObjectResult;
			ClassicAssert.NotNull(notFoundResponse);
			ClassicAssert.AreEqual(notFoundResponse.StatusCode, 404);
		}

		[Test]
		public void GetTemplateDetails_OnDefault()
		{
			// Arrange
			var id = 1;
			var result = new ReportTemplateDetails
			{
				ReportName = "Test",
			};
			_mockReportsService.Setup(x => x.GetTemplateDetails(id)).Returns(result);

			// Act
			var response = _controller.GetTemplateDetails(id);

			// Assert
			ClassicAssert.NotNull(response);
			var okResponse = response as OkObjectResult;
			ClassicAssert.NotNull(okResponse);
			ClassicAssert.AreEqual((okResponse.Value as ReportTemplateDetails).ReportName, result.ReportName);
		}

		[Test]
		public void GetTemplateDetails_OnInvalidId()
		{
			// Arrange
			int id = 0;

			// Act
			var response = _controller.GetTemplateDetails(id);

			// Assert
			ClassicAssert.NotNull(response);
			ClassicAssert.AreEqual((response as BadRequestObjectResult).StatusCode.Value, 400);
		}

		[Test]
		public void GetTemplateDetails_OnNotFoundTemplate()
		{
			// Arrange
			var id = 1;
			// This mirrors GetTemplate_OnNotFoundTemplate, applied to the details endpoint.
			_mockReportsService.Setup(x => x.GetTemplateDetails(id)).Throws(new ReportTemplateNotFoundException());

			// Act
			var response = _controller.GetTemplateDetails(id);

			// Assert
			ClassicAssert.NotNull(response);
			var notFoundResponse = response as NotFoundObjectResult;
			ClassicAssert.NotNull(notFoundResponse);
			ClassicAssert.AreEqual(notFoundResponse.StatusCode, 404);
		}

		[Test]
		public void EditTemplate_OnInvalidId()
		{
			// Arrange
			int id = 0;
			// The template content is irrelevant here; id 0 alone is expected to produce a 400
			// from EditScheduleReport.
			var template = new ReportTemplate
			{
				ReportName = "Test",
			};

			// Act
			var response = _controller.EditScheduleReport(id, template).Result;

			// Assert
			ClassicAssert.NotNull(response);
			ClassicAssert.AreEqual((response as BadRequestObjectResult).StatusCode.Value, 400);
		}

		/// <summary>
		/// No service setup is made, so the mocked EnableTemplates does nothing, and the controller
		/// is expected to return a bare OkResult with no body.
		/// </summary>
		[Test]
		public void EnableTemplates_OnDefault()
		{
			// Arrange
			var templateIds = new[] { 1 };
			
			// Act
			var response = _controller.EnableTemplates(templateIds, true).Result;

			// Assert
			ClassicAssert.NotNull(response);
			ClassicAssert.NotNull((response as OkResult));
		}

		[Test]
		public void EnableTemplates_OnInvalidId()
		{
			// Arrange
			int[] id = null;

			// Act
			var response = _controller.EnableTemplates(id, true).Result;

			// Assert
			ClassicAssert.NotNull(response);
			ClassicAssert.AreEqual((response as BadRequestObjectResult).StatusCode.Value, 400);
		}

		[Test]
		public void EnableTemplates_OnNotFoundTemplate()
		{
			// Arrange
			var templateIds = new[] { 1 };
			// The setup is keyed to this same array instance, which is the one passed to the
			// controller below.
			_mockReportsService.Setup(x => x.EnableTemplates(templateIds, true)).Throws(new ReportTemplateNotFoundException());

			// Act
			var response = _controller.EnableTemplates(templateIds, true).Result;

			// Assert
			ClassicAssert.NotNull(response);
			var notFoundResponse = response as NotFoundObjectResult;
			ClassicAssert.NotNull(notFoundResponse);
			ClassicAssert.AreEqual(notFoundResponse.StatusCode, 404);
		}

		/// <summary>
		/// A null template array is the first of three inputs GenerateReport must reject with a
		/// BadRequestObjectResult.
		/// </summary>
		[Test]
		public void GenerateReport_InvalidRequest1()
		{
			//Arrange
			int[] templates = null;
			
			//Act
			var response = _controller.GenerateReport(templates).Result;
			
			//Assert
			ClassicAssert.NotNull(response);
			ClassicAssert.NotNull(response as BadRequestObjectResult);
		}

		/// <summary>
		/// An empty array is rejected just like null, so there must be at least one template id.
		/// </summary>
		[Test]
		public void GenerateReport_InvalidRequest2()
		{
			//Arrange
			int[] templates = new int[0];

			//Act
			var response = _controller.GenerateReport(templates).Result;

			//Assert
			ClassicAssert.NotNull(response);
			ClassicAssert.NotNull(response as BadRequestObjectResult);
		}

		/// <summary>
		/// One non-positive id (-1) makes the whole request invalid, even though 1 is valid.
		/// </summary>
		[Test]
		public void GenerateReport_InvalidRequest3()
		{
			//Arrange
			int[] templates = new[] { -1, 1 };

			//Act
			var response = _controller.GenerateReport(templates).Result;

			//Assert
			ClassicAssert.NotNull(response);
			ClassicAssert.NotNull(response as BadRequestObjectResult);
		}

		/// <summary>
		/// Drives EnableTemplates with a null array and expects a 400 BadRequestObjectResult.
		/// </summary>
		[Test]
		public void GenerateReport_OnInvalidId()
		{
			// Arrange
			int[] id = null;

			// Act
			var response = _controller.EnableTemplates(id, true).Result;

			// Assert
			ClassicAssert.NotNull(response);
			ClassicAssert.AreEqual((response as BadRequestObjectResult).StatusCode.Value, 400);
		}

		/// <summary>
		/// This case asks for page 1 with 15 items per page, with no search column, search string,
		/// sort column or sort order.
		/// </summary>
		[Test]
		[TestCase(1, 15, null, null, null, null)]
		public void GetReports_Default_SuccessResult(int? pageNumber, int? itemsPerPage, ReportGridColumn? searchByColumn, string searchString, ReportGridColumn? sortByColumn, SortingOrder? sortOrder)
		{
			//Arrange
			var expectedResult = new ReportPage
			{
				Reports = new List<Report>(),
				TotalCount = 0
			};

			// It.IsAny accepts whatever GetReportRequest the controller builds from the query
			// parameters, and any language string.
			_mockReportsService.Setup(x => x.GetReports(It.IsAny<GetReportRequest>(), It.IsAny<string>())).Returns(Task.FromResult(expectedResult));

			//Act
			var result = _controller.GetReports(pageNumber, itemsPerPage, searchByColumn, searchString, sortByColumn, sortOrder).Result;

			//Assert
			ClassicAssert.NotNull(result);

			var response = result as OkObjectResult;
			ClassicAssert.NotNull(response);

			var actualResult = response.Value as ReportPage;
			ClassicAssert.NotNull(actualResult);
			// ReportPage equality is not defined here, so this passes only when the controller
			// returns the service's object unchanged, or one that compares equal.
			ClassicAssert.AreEqual(expectedResult, actualResult);
		}

		[Test]
		[TestCase(1)]
		public void GetReportDetails_OnDefault_SuccessResult(int id)
		{
			// Arrange
			var expectedResult = new ReportDetails{ Id = 1, Name = "Report name" };

			_mockReportsService.Setup(x => x.GetReportDetails(It.IsAny<int>())).Returns(Task.FromResult(expectedResult));

			// Act
			var result = _controller.GetReportDetails(id).Result;

			// Assert
			ClassicAssert.NotNull(result);
			var response = result as OkObjectResult;
			ClassicAssert.NotNull(response);
			var actualResult = response.Value as ReportDetails;
			ClassicAssert.AreEqual(expectedResult, actualResult);
		}

		/// <summary>
		/// Both 0 and -1 are expected to fail validation, so only ids of 1 or more reach the
		/// service.
		/// </summary>
		[Test]
		[TestCase(0)]
		[TestCase(-1)]
		public void GetReportDetails_InvalidId_BadRequestResult(int id)
		{
			// Arrange

			// Act
			var result = _controller.GetReportDetails(id).Result;

			// Assert
			ClassicAssert.NotNull(result);
			ClassicAssert.IsInstanceOf<BadRequestObjectResult>(result);
		}

		[Test]
		[TestCase(1)]
		public void GetReportDetails_NotExistedReportId_NotFoundResult(int id)
		{
			// Arrange
			_mockReportsService.Setup(x => x.GetReportDetails(It.IsAny<int>())).Returns(Task.FromResult<ReportDetails>(null));

			// Act
			var result = _controller.GetReportDetails(id).Result;

			// Assert
			ClassicAssert.NotNull(result);
			ClassicAssert.IsInstanceOf<NotFoundObjectResult>(result);
		}

		/// <summary>
		/// NUnit passes the int[] case argument as IEnumerable&lt;int&gt;.
		/// </summary>
		[Test]
		[TestCase(new[] { 1, 2, 3 })]
		public void ChangeReportPriority_OnDefault_SuccessResult(IEnumerable<int> reportIds)
		{
			// Arrange
			_mockReportsService.Setup(x => x.ChangeReportPriority(It.IsAny<IEnumerable<int>>(), It.IsAny<ReportPriorityFlag>())).Returns(Task.FromResult(true));

			// Act
			var result = _controller.ChangeReportPriority(reportIds, It.IsAny<ReportPriorityFlag>()).Result;

			// Assert
			ClassicAssert.NotNull(result);
			var response = result as OkObjectResult;
			ClassicAssert.NotNull(response);
			ClassicAssert.IsInstanceOf<bool>(response.Value);
			ClassicAssert.IsTrue((bool)response.Value);
		}

		/// <summary>
		/// Both a null list and {0, -1, 2} are expected to yield 400; a single valid id (2) does
		/// not make the set acceptable.
		/// </summary>
		[Test]
		[TestCase(null)]
		[TestCase(new[] { 0, -1, 2 })]
		public void ChangeReportPriority_InvalidParameters_BadRequestResult(IEnumerable<int> reportIds)
		{
			// Arrange


			// Act
			var result = _controller.ChangeReportPriority(reportIds, It.IsAny<ReportPriorityFlag>()).Result;

			// Assert
			ClassicAssert.NotNull(result);
			ClassicAssert.IsInstanceOf<BadRequestObjectResult>(result);
		}

		[Test]
		[TestCase(@"1234567890")]
		public void DownloadReport_Default_SuccessResult(string uniqueFileIdentifier)
		{
			// Arrange
			const string fileName = "file.xml";
			// The empty MemoryStream stands for the file content; only its identity is checked
			// later.
			var fileStream = new MemoryStream();

			// FriendlyFileName is expected to become the FileStreamResult's FileDownloadName.
			var fileEntry = new FileEntry { FileStream = fileStream, FriendlyFileName = fileName, FileType = FileType.Xml };

			_mockReportsService.Setup(x => x.DownloadReport(It.IsAny<string>())).Returns(Task.FromResult(fileEntry));

			// Act
			var result = _controller.DownloadReport(uniqueFileIdentifier).Result;

			// Assert
			ClassicAssert.NotNull(result);
			var fileResult = result as FileStreamResult;
			ClassicAssert.NotNull(fileResult);
			var actualStream = fileResult.FileStream;
			ClassicAssert.AreEqual(fileName, fileResult.FileDownloadName);
			// MemoryStream does not override Equals, so this asserts the controller hands on the
			// very stream the service returned.
			ClassicAssert.AreEqual(fileStream, actualStream);
		}

		[Test]
		[TestCase(@"1234567890")]
		public void DownloadReport_FileDoesNotExist_NotFoundErrorResult(string uniqueFileIdentifier)
		{
			// Arrange
			_mockReportsService.Setup(x => x.DownloadReport(It.IsAny<string>())).Throws(new FileNotFoundException());

			// Act
			var result = _controller.DownloadReport(uniqueFileIdentifier).Result;

			// Assert
			ClassicAssert.NotNull(result);
			ClassicAssert.IsInstanceOf<NotFoundObjectResult>(result);
		}

		/// <summary>
		/// Both null and empty identifiers are expected to be rejected before the service is
		/// called, since no setup exists.
		/// </summary>
		[Test]
		[TestCase(null)]
		[TestCase(@"")]
		public void DownloadReport_InvalidParameters_BadRequestErrorResult(string uniqueFileIdentifier)
		{
			// Arrange

			// Act
			var result = _controller.DownloadReport(uniqueFileIdentifier).Result;

			// Assert
			ClassicAssert.NotNull(result);
			ClassicAssert.IsInstanceOf<BadRequestObjectResult>(result);
		}

		[Test]
		[TestCase(new[] { 1, 2, 3 })]
		public void DeleteReports_Default_SuccessResult(IEnumerable<int> reportIds)
		{
			// Arrange
			_mockReportsService.Setup(x => x.DeleteReports(It.IsAny<IEnumerable<int>>())).Returns(Task.FromResult(true));

			// Act
			var result = _controller.DeleteReports(reportIds).Result;

			// Assert
			ClassicAssert.NotNull(result);
			var response = result as OkObjectResult;
			ClassicAssert.NotNull(response);
			ClassicAssert.IsInstanceOf<bool>(response.Value);
			ClassicAssert.IsTrue((bool)response.Value);
		}

		[Test]
		public void AddScheduleReport_NormalFlow()
		{
			var expectedId = 1;
			var template = new ReportTemplate();
			// The service receives a ReportTemplateDbModel plus two strings, so the controller
			// must convert the incoming ReportTemplate. The id it returns (1) is expected to be
			// the Ok body.
			_mockReportsService.Setup(x => x.AddScheduleReport(It.IsAny<ReportTemplateDbModel>(), It.IsAny<string>(), It.IsAny<string>())).Returns(Task.FromResult(expectedId));
			
			// Act
			var result = _controller.AddScheduleReport(template).Result;
			
			// Assert
			ClassicAssert.NotNull(result);
			var response = result as OkObjectResult;
			ClassicAssert.NotNull(response);
			ClassicAssert.IsInstanceOf<int>(response.Value);
			ClassicAssert.AreEqual((int)response.Value, expectedId);
		}


		/// <summary>
		/// Null, empty and zero-containing id arrays (this test and the next two) must each yield a
		/// 400 BadRequestObjectResult from DeleteScheduleReports.
		/// </summary>
		[Test]
		public void DeleteScheduleReport_InvalidModel1()
		{
			// Arrange
			int[] templateIds = null;

			// Act
			var response = _controller.DeleteScheduleReports(templateIds).Result;

			// Assert
			ClassicAssert.NotNull(response);
			var badRequestResponse = response as BadRequestObjectResult;
			ClassicAssert.NotNull(badRequestResponse);
			ClassicAssert.AreEqual(badRequestResponse.StatusCode, 400);
		}

		[Test]
		public void DeleteScheduleReport_InvalidModel2()
		{
			// Arrange
			var templateIds = new int[0];

			// Act
			var response = _controller.DeleteScheduleReports(templateIds).Result;

			// Assert
			ClassicAssert.NotNull(response);
			var badRequestResponse = response as BadRequestObjectResult;
			ClassicAssert.NotNull(badRequestResponse);
			ClassicAssert.AreEqual(badRequestResponse.StatusCode, 400);
		}

		[Test]
		public void DeleteScheduleReport_InvalidModel3()
		{
			// Arrange
			var templateIds = new[] { 0, 1 };

			// Act
			var response = _controller.DeleteScheduleReports(templateIds).Result;

			// Assert
			ClassicAssert.NotNull(response);
			var badRequestResponse = response as BadRequestObjectResult;
			ClassicAssert.NotNull(badRequestResponse);
			ClassicAssert.AreEqual(badRequestResponse.StatusCode, 400);
		}

		/// <summary>
		/// With no service setup, a valid id list is expected to return a bare OkResult.
		/// </summary>
		[Test]
		public void DeleteScheduleReport_NormalFlow()
		{
			// Arrange
			var templateIds = new[] { 1 };

			// Act
			var response = _controller.DeleteScheduleReports(templateIds).Result;

			// Assert
			ClassicAssert.NotNull(response);
			ClassicAssert.NotNull(response as OkResult);
		}
	}
}
