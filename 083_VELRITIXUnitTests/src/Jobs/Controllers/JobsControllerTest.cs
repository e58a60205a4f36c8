/*
 * Unit tests for JobController that build it over Moq mocks of the job service, job worker
 * service, request container and logger, then call its actions directly and check the
 * IActionResult each one returns. Each list type gets a pair of GetJobsResult tests. In one, a
 * non-empty id makes the service mock return a list that must come back inside an Ok result. In
 * the other, an empty id must produce a 400. CancelJob runs once per list type through TestCase,
 * and the three export actions must reject both null and empty device ids.
 */
using VELRITIX.Service.Jobs.Controllers;
using VELRITIX.Service.Jobs.Services;
using VELRITIX.Utility.DomainModel.Jobs;
using VELRITIX.Utility.DomainModel.Jobs.Enum;
using VELRITIX.Utility.DomainModel.Jobs.Export;
using VELRITIX.Worker.Jobs.Services;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Collections.Generic;
 
namespace VELRITIX.UnitTests.Jobs.Controllers
{
    /// <summary>
    /// NUnit uses one instance of this fixture for all its tests, so the fields below are shared
    /// state that SetUp has to refill before every test.
    /// </summary>
    [TestFixture]
    public class JobsControllerTest
    {
        /// <summary>
        /// These are loose Moq mocks: a call without a matching Setup returns a default value
        /// instead of throwing.
        /// </summary>
        private Mock<ILogger<JobController>> logger;
        private Mock<IRequestContainer> requestContainer;
        private Mock<IJobService> jobService;
        private Mock<IJobWorkerService> jobWorkerService;
        private JobController _jobController;
        private MockControllerContext mockControllerContext;
     
        [SetUp]
        public void SetUp()
        {
            jobService = new Mock<IJobService>();
            jobWorkerService = new Mock<IJobWorkerService>();
            logger = new Mock<ILogger<JobController>>();
            requestContainer = new Mock<IRequestContainer>();
            var dependencyInjectionMock = new Mock<IDependencyInjection>();
            // The static IoC call gets a new dependency-injection mock in each test, before the
            // controller is built.
            IoC.CreateIoC(dependencyInjectionMock.Object);
            // The arguments follow the constructor's order: job service, request container,
            // logger, job worker service. The tests reach the controller's collaborators only
            // through these mocks.
            _jobController = new JobController(jobService.Object, requestContainer.Object, logger.Object, jobWorkerService.Object);
            // This takes the already built controller, so it must be created after it.
            mockControllerContext = new MockControllerContext(_jobController);
             
        }

        [TearDown]
        public void TearDown()
        {
            // Drops the references to the service mock, the logger mock and the controller. SetUp
            // builds new ones before the next test.
            jobService = null;
            logger = null;
            _jobController = null;
        }
        
        [Test]
        public void GetJobsPrintLogResult_OnDefault()
        {
            string testPassId = "test";
            var actual = new List<JobValueItem>();
            // The setup matches only this exact id and list type. A call with any other arguments
            // falls through to the mock's default.
            jobService.Setup(x => x.GetJobsResult(testPassId, JobListTypes.PrintLog)).Returns(actual);
            IActionResult result = _jobController.GetJobsResult(testPassId, JobListTypes.PrintLog);
            NUnit.Framework.Legacy.ClassicAssert.NotNull(result);
            var getJobsResult = result as OkObjectResult;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(getJobsResult);
            // NUnit compares collections by their elements, so with an empty list this passes for
            // any empty sequence the controller returns, not only for this same instance.
            NUnit.Framework.Legacy.ClassicAssert.AreEqual(getJobsResult.Value, actual);
        }

        [Test]
        public void GetJobsPrintLogResult_OnInvalidTaskId()
        {
            string testPassId = string.Empty;
            // There is no service setup here, so the 400 has to come from the controller's own
            // check of the empty id.
            IActionResult result = _jobController.GetJobsResult(testPassId, JobListTypes.PrintLog);
            NUnit.Framework.Legacy.ClassicAssert.NotNull(result);
            var badResult = result as BadRequestObjectResult;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(badResult);
            // BadRequestObjectResult always carries 400, so this mainly confirms that the cast
            // above succeeded.
            NUnit.Framework.Legacy.ClassicAssert.AreEqual(badResult.StatusCode, 400);
        }

        [Test]
        public void GetJobsPrintStatusResult_OnDefault()
        {
            string testPassId = "test";
            var actual = new List<JobValueItem>();
            jobService.Setup(x => x.GetJobsResult(testPassId, JobListTypes.PrintStatus)).Returns(actual);
            IActionResult result = _jobController.GetJobsResult(testPassId, JobListTypes.PrintStatus);
            NUnit.Framework.Legacy.ClassicAssert.NotNull(result);
            var getJobsResult = result as OkObjectResult;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(getJobsResult);
            NUnit.Framework.Legacy.ClassicAssert.AreEqual(getJobsResult.Value, actual);
        }

        [Test]
        public void GetJobsPrintStatusResult_OnInvalidTaskId()
        {
            string testPassId = string.Empty;
            IActionResult result = _jobController.GetJobsResult(testPassId, JobListTypes.PrintStatus);
            NUnit.Framework.Legacy.ClassicAssert.NotNull(result);
            var badResult = result as BadRequestObjectResult;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(badResult);
            NUnit.Framework.Legacy.ClassicAssert.AreEqual(badResult.StatusCode, 400);
        }

        [Test]
        public void GetJobsSendStatusResult_OnDefault()
        {
            string testPassId = "test";
            var actual = new List<JobValueItem>();
            // Same pattern as the print tests, with SendStatus as the list type passed both to the
            // mock and to the action.
            jobService.Setup(x => x.GetJobsResult(testPassId, JobListTypes.SendStatus)).Returns(actual);
            IActionResult result = _jobController.GetJobsResult(testPassId, JobListTypes.SendStatus);
            NUnit.Framework.Legacy.ClassicAssert.NotNull(result);
            var getJobsResult = result as OkObjectResult;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(getJobsResult);
            NUnit.Framework.Legacy.ClassicAssert.AreEqual(getJobsResult.Value, actual);
        }

        [Test]
        public void GetJobsSentStatusResult_OnInvalidTaskId()
        {
            string testPassId = string.Empty;
            IActionResult result = _jobController.GetJobsResult(testPassId, JobListTypes.SendStatus);
            NUnit.Framework.Legacy.ClassicAssert.NotNull(result);
            var badResult = result as BadRequestObjectResult;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(badResult);
            NUnit.Framework.Legacy.ClassicAssert.AreEqual(badResult.StatusCode, 400);
        }

        [Test]
        public void GetJobsSendLogResult_OnDefault()
        {
            string testPassId = "test";
            var actual = new List<JobValueItem>();
            jobService.Setup(x => x.GetJobsResult(testPassId, JobListTypes.SendLog)).Returns(actual);
            IActionResult result = _jobController.GetJobsResult(testPassId, JobListTypes.SendLog);
            NUnit.Framework.Legacy.ClassicAssert.NotNull(result);
            var getJobsResult = result as OkObjectResult;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(getJobsResult);
            NUnit.Framework.Legacy.ClassicAssert.AreEqual(getJobsResult.Value, actual);
        }

        [Test]
        public void GetJobsSendLogResult_OnInvalidTaskId()
        {
            string testPassId = string.Empty;
            IActionResult result = _jobController.GetJobsResult(testPassId, JobListTypes.SendLog);
            NUnit.Framework.Legacy.ClassicAssert.NotNull(result);
            var badResult = result as BadRequestObjectResult;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(badResult);
            NUnit.Framework.Legacy.ClassicAssert.AreEqual(badResult.StatusCode, 400);
        }

        [Test]
        public void GetJobsStorageStatusResult_OnDefault()
        {
            string testPassId = "test";
            var actual = new List<JobValueItem>();
            // The enum value here is StoreStatus. The storage wording appears only in the test
            // name.
            jobService.Setup(x => x.GetJobsResult(testPassId, JobListTypes.StoreStatus)).Returns(actual);
            IActionResult result = _jobController.GetJobsResult(testPassId, JobListTypes.StoreStatus);
            NUnit.Framework.Legacy.ClassicAssert.NotNull(result);
            var getJobsResult = result as OkObjectResult;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(getJobsResult);
            NUnit.Framework.Legacy.ClassicAssert.AreEqual(getJobsResult.Value, actual);
        }

        [Test]
        public void GetJobsStorageStatusResult_OnInvalidTaskId()
        {
            string testPassId = string.Empty;
            IActionResult result = _jobController.GetJobsResult(testPassId, JobListTypes.StoreStatus);
            NUnit.Framework.Legacy.ClassicAssert.NotNull(result);
            var badResult = result as BadRequestObjectResult;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(badResult);
            NUnit.Framework.Legacy.ClassicAssert.AreEqual(badResult.StatusCode, 400);
        }

        [Test]
        public void GetJobsStorageLogResult_OnDefault()
        {
            string testPassId = "test";
            var actual = new List<JobValueItem>();
            jobService.Setup(x => x.GetJobsResult(testPassId, JobListTypes.StoreLog)).Returns(actual);
            IActionResult result = _jobController.GetJobsResult(testPassId, JobListTypes.StoreLog);
            NUnit.Framework.Legacy.ClassicAssert.NotNull(result);
            var getJobsResult = result as OkObjectResult;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(getJobsResult);
            NUnit.Framework.Legacy.ClassicAssert.AreEqual(getJobsResult.Value, actual);
        }

        [Test]
        public void GetJobsStorageLogResult_OnInvalidTaskId()
        {
            string testPassId = string.Empty;
            IActionResult result = _jobController.GetJobsResult(testPassId, JobListTypes.StoreLog);
            NUnit.Framework.Legacy.ClassicAssert.NotNull(result);
            var badResult = result as BadRequestObjectResult;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(badResult);
            NUnit.Framework.Legacy.ClassicAssert.AreEqual(badResult.StatusCode, 400);
        }
 
        [Test]
        public void GetJobsResult_OnInvalidTaskId()
        {
            string testPassId = string.Empty;
            // Repeats the empty-id case with PrintStatus as the list type.
            IActionResult result = _jobController.GetJobsResult(testPassId, JobListTypes.PrintStatus);
            NUnit.Framework.Legacy.ClassicAssert.NotNull(result);
            var badResult = result as BadRequestObjectResult;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(badResult);
            NUnit.Framework.Legacy.ClassicAssert.AreEqual(badResult.StatusCode, 400);
        }
         
        /// <summary>
        /// Runs six times, once for each list type. Each run casts the type to int both in the
        /// request and in the expected service call.
        /// </summary>
        [Test]
        [TestCase(JobListTypes.PrintLog)]
        [TestCase(JobListTypes.SendLog)]
        [TestCase(JobListTypes.StoreLog)]
        [TestCase(JobListTypes.PrintStatus)]
        [TestCase(JobListTypes.SendStatus)]
        [TestCase(JobListTypes.StoreStatus)]
        public void CancelJobs(JobListTypes jobType)
        {
            string testPassId = "testDevice";
            // One job with fixed field values; the request carries this same list to the service.
            var jobs = new List<JobValueItem>
            {
                new JobValueItem()
                {
                    Number = 2,
                    Status = 1,
                    Type = 1,
                    AccountName = "LogAccount",
                    UserName = "LogUser",
                    BoxType = 1,
                    FileName = "logfile.pdf",
                }
            };
            // JobType travels as an int, so this cast has to match the cast in the setup below, or
            // the mock will not match the call.
            var additionalInfo = new CancelJobRequest { SelectedJobs = jobs, JobType = (int)jobType };
            // The requester is the signed-in user of MockControllerContext.
            string message = "admin";
            // The service's reply is a nullable int holding 10, so the test can see that the
            // controller passes it through unchanged.
            var testCancelnfo = new Nullable<int>(10);
            // Moq compares the list with Equals, which for List is reference equality. This setup
            // therefore matches only if the controller forwards the very SelectedJobs instance
            // from the request, together with the id, the int type and the requester string.
            // Writing .Result in the setup sets the value the service's Task completes with.
            jobService.Setup(x => x.CancelJob(testPassId, jobs, (int)jobType, message).Result).Returns(testCancelnfo);
            // The test method is synchronous, so it blocks on the returned Task through .Result.
            IActionResult result = _jobController.CancelJob(testPassId, additionalInfo).Result;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(result);
            var okResult = result as OkObjectResult;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(okResult);
            // The value inside the Ok result is boxed, and it is compared by value with the
            // nullable 10.
            NUnit.Framework.Legacy.ClassicAssert.AreEqual(okResult.Value, testCancelnfo);
        }

        [Test]
        [TestCase(null)]
        [TestCase("")]
        public void ExportJobsPrintJobs_OnInvalidDeviceIds(string deviceId)
        {
            // The second argument is null, so the 400 has to come from the device id check alone.
            // Both null and an empty string must be refused.
            IActionResult result = _jobController.ExportPrintJob(deviceId, null).Result;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(result);
            var badResult = result as BadRequestObjectResult;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(badResult);
            NUnit.Framework.Legacy.ClassicAssert.AreEqual(badResult.StatusCode, 400);
        }

        [Test]
        [TestCase(null)]
        [TestCase("")]
        public void ExportJobsSendJobs_OnInvalidDeviceIds(string deviceId)
        {
            // Same device id check for the send export, again with a null second argument.
            IActionResult result = _jobController.ExportSendJob(deviceId, null).Result;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(result);
            var badResult = result as BadRequestObjectResult;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(badResult);
            NUnit.Framework.Legacy.ClassicAssert.AreEqual(badResult.StatusCode, 400);
        }

        [Test]
        [TestCase(null)]
        [TestCase("")]
        public void ExportJobsStoreJobs_OnInvalidDeviceIds(string deviceId)
        {
            // Same device id check for the store export. A null or empty id must give a 400 before
            // anything else is used.
            IActionResult result = _jobController.ExportStoreJob(deviceId, null).Result;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(result);
            var badResult = result as BadRequestObjectResult;
            NUnit.Framework.Legacy.ClassicAssert.NotNull(badResult);
            NUnit.Framework.Legacy.ClassicAssert.AreEqual(badResult.StatusCode, 400);
        }
    }
}
