/*
 * Tests JobService with Moq mocks in place of its data-access, task-manager and file-storage
 * dependencies. SetUp builds fresh mocks for every test and registers them with the static IoC
 * container through a mocked IDependencyInjection. It then constructs the service, which receives
 * only the logger directly; the other mocks are offered through that container. Each test scripts
 * the client and storage calls it relies on. It then checks that the service returns the mocked
 * value: the scheduled task id for ExportJob, GetJobs and CancelJob, and the stored file stream
 * for the result download.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Threading.Tasks;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.DataAccess.Data.JobLog;
using VELRITIX.Utility.DomainModel.Jobs;
using VELRITIX.Utility.DomainModel.Jobs.Enum;
using VELRITIX.Service.Jobs.Services;
using VELRITIX.Utility.DomainModel.Jobs.JobLog;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.Common.Settings;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Paging;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.Communication.Paging;
using NUnit.Framework.Legacy;
using NUnit.Framework;
using OBROVIK.Utility.DomainModel.Service;

namespace VELRITIX.UnitTests.Jobs.Services
{
	[TestFixture]
	public class JobsServiceTest
	{
		private Mock<ILogger<Service.Jobs.Services.JobService>> loggerMock;
		private Mock<IJobLogsDataAccess> jobLogsDataAccessMock;
		private Mock<ITaskManagerClient> taskManagerClientMock;
		private Mock<IFileStorage> storageMock;
		/// <summary>
		/// Rebuilt in every SetUp, so no test sees mock state configured by another.
		/// </summary>
		private IJobService jobService;

		[SetUp]
		public void SetUp()
		{

			loggerMock = new Mock<ILogger<Service.Jobs.Services.JobService>>();
			jobLogsDataAccessMock = new Mock<IJobLogsDataAccess>();
			taskManagerClientMock = new Mock<ITaskManagerClient>();

			// CreateIoC receives the mock object before its Setup calls run; this still works
			// because the later setups configure that same mock instance.
			var dependencyMock = new Mock<IDependencyInjection>();
			IoC.CreateIoC(dependencyMock.Object);
			dependencyMock.Setup(o => o.Get<IJobLogsDataAccess>()).Returns(jobLogsDataAccessMock.Object);
			dependencyMock.Setup(o => o.Get<ITaskManagerClient>()).Returns(taskManagerClientMock.Object);

			storageMock = new Mock<IFileStorage>();
			// The Lazy factory reads the storageMock field when first evaluated, and the field is
			// assigned just above, so it yields the current test's storage mock.
			dependencyMock.Setup(o => o.GetLazy<IFileStorage>()).Returns(new Lazy<IFileStorage>(() => storageMock.Object));

			// Constructed last, after every dependency has been registered with the container.
			jobService = new JobService(loggerMock.Object);
		}

		/// <summary>
		/// Runs once per operation type, and every case expects the same scheduled id.
		/// </summary>
		[Test]
		[TestCase(OperationType.Export)]
		[TestCase(OperationType.Backup)]
		[TestCase(OperationType.Import)]
		public void ExportJobs(OperationType operationType)
		{
			string device = "testDevice";

			int testJobId = 10;

			// Any ScheduleTask request completes with 10, the id the assertion expects back.
			taskManagerClientMock
			     .Setup(x => x.ScheduleTask(It.IsAny<ScheduleTaskRequest>()))
			     .Returns(Task.FromResult(testJobId));

			// .Result blocks on the task, so an exception thrown by the service surfaces wrapped
			// in an AggregateException.
			var serverJobId = jobService.ExportJob(device, operationType, 10, "admin", It.IsAny<string>()).Result;
			ClassicAssert.NotNull(serverJobId);
			ClassicAssert.AreEqual(serverJobId, testJobId);
		}

		/// <summary>
		/// Runs once for each export and cancel list type against the same ScheduleTask setup.
		/// </summary>
		[Test]
		[TestCase(JobListTypes.ExportRow)]
		[TestCase(JobListTypes.ExportTop)]
		[TestCase(JobListTypes.ExportSelected)]
		[TestCase(JobListTypes.CancelRow)]
		[TestCase(JobListTypes.CancelTop)]
		[TestCase(JobListTypes.CancelSelected)]
		public void GetJobs(JobListTypes jobType)
		{
			string device = "testDevice";

			int testJobId = 10;
			taskManagerClientMock
				 .Setup(x => x.ScheduleTask(It.IsAny<ScheduleTaskRequest>()))
				 .Returns(Task.FromResult(testJobId));

			var serverJobId = jobService.GetJobs(device, "admin", jobType).Result;
			ClassicAssert.NotNull(serverJobId);
			ClassicAssert.AreEqual(serverJobId, testJobId);
		}	
		[Test]
		public void ExportJobsResult()
		{
			var testJobId = 1;

			var resultObject = new TempOperationResult()
			{
				target = "device1",
				jsonResult = "aa"
			};
			var results = new List<TempOperationResult> { resultObject };
			// The download chain is scripted end to end: job 1 yields one result, whose jsonResult
			// "aa" maps under SubOperationType.ExportJob to file id "fileId", whose stored entry
			// carries resultMemoryStream.
			taskManagerClientMock.Setup(x => x.GetTempOpDetails(testJobId))
			     .Returns(Task.FromResult((IEnumerable<TempOperationResult>)results));

			string fileId = "fileId";
			taskManagerClientMock.Setup(x => x.GetResultFromJsonResult(resultObject.jsonResult, SubOperationType.ExportJob))
			     .Returns(fileId);

			var resultMemoryStream = new MemoryStream();
			storageMock.Setup(x => x.RetrieveFile(fileId)).Returns(Task.FromResult(new FileEntry() { FileStream = resultMemoryStream }));

			// The single-argument ExportJob overload is the download path; the test expects the
			// stream handed back by the mocked storage.
			var downloadExportedResult = jobService.ExportJob(testJobId).Result;
			ClassicAssert.AreEqual(resultMemoryStream, downloadExportedResult);
		}

		[Test]
		[TestCase(JobListTypes.CancelRow)]
		[TestCase(JobListTypes.CancelTop)]
		[TestCase(JobListTypes.CancelSelected)]
		[TestCase(JobListTypes.ExportRow)]
		[TestCase(JobListTypes.ExportTop)]
		[TestCase(JobListTypes.ExportSelected)]
		public void CancelJob(JobListTypes jobType)
		{
			string device = "testDevice";
			int testJobId = 10;

			taskManagerClientMock
				 .Setup(x => x.ScheduleTask(It.IsAny<ScheduleTaskRequest>()))
				 .Returns(Task.FromResult(testJobId));

			// One log item is enough; CancelJob receives it with the list type cast to its int
			// value.
			List<JobValueItem> loglist = new List<JobValueItem>()
			{
				new JobValueItem()
				{
					Number = 2,
                    Status = 1,
                    Type = 1,
                    AccountName = "LogAccount",
                    UserName ="LogUser",
                    BoxType = 1,
                    FileName = "logfile.pdf"
                }
			};
			var serverJobId = jobService.CancelJob(device, loglist, (int)jobType, "admin").Result;
			ClassicAssert.NotNull(serverJobId);
			ClassicAssert.AreEqual(serverJobId, testJobId);
		}
	}
}
