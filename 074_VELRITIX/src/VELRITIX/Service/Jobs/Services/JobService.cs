/*
 * Turns job-list, export and cancel requests for a device into immediate device tasks scheduled
 * through the task manager client, and returns the new task id or null. It also reads stored job
 * status and log lists back from the job logs data access. It fetches an exported job file by
 * reading a finished task's result and loading the file it names from file storage, and it reports
 * per-list-type column support for the device's model. One static map ties each JobListTypes value
 * to the operation type used both to schedule a fetch and to pick which stored list to read.
 * Collaborators come from the IoC container, either through lazy fields or resolved on each call.
 */
using VELRITIX.AccessDevice.JobController;
using VELRITIX.AccessDevice.JobController.ModelHandling;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Jobs;
using VELRITIX.Utility.DomainModel.Jobs.Enum;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace VELRITIX.Service.Jobs.Services
{
	public class JobService : IJobService
	{
		private readonly ILogger<JobService> _logger;
		private readonly Lazy<IDeviceDataAccess> _deviceDataAccessLazy = IoC.Instance().GetLazy<IDeviceDataAccess>();
		private readonly Lazy<ITaskManagerClient> _taskManagerClientLazy = IoC.Instance().GetLazy<ITaskManagerClient>();
		private readonly Lazy<IFileStorage> _fileStorageLazy = IoC.Instance().GetLazy<IFileStorage>();
		/// <summary>
		/// Each job list type maps to one operation type. A type that is not in this map throws
		/// KeyNotFoundException at the lookups in GetJobs and GetJobsResult.
		/// </summary>
		private static readonly Dictionary<JobListTypes, OperationType> JobListTypesToOperationTypesConverter = new Dictionary<JobListTypes, OperationType>
		{
			{JobListTypes.PrintStatus, OperationType.GetPrintStatus},
			{JobListTypes.SendStatus, OperationType.GetSendStatus},
			{JobListTypes.StoreStatus, OperationType.GetStoreStatus},
			{JobListTypes.ScheduledStatus, OperationType.GetScheduledStatus},
			{JobListTypes.PrintLog, OperationType.GetPrintLog},
			{JobListTypes.SendLog, OperationType.GetSendLog},
			{JobListTypes.StoreLog, OperationType.GetStoreLog}
		};
		/// <summary>
		/// These wrap the lazy fields so that IoC resolution happens on first access, not when the
		/// service is constructed.
		/// </summary>
		protected IDeviceDataAccess _deviceDataAccess => _deviceDataAccessLazy.Value;
		private ITaskManagerClient _taskManagerClient => _taskManagerClientLazy.Value;
		private IFileStorage _fileStorage => _fileStorageLazy.Value;

		public JobService(ILogger<JobService> logger)
		{
			this._logger = logger;
		}

		/// <summary>
		/// A null createdBy returns null before anything is scheduled. Otherwise one non-persistent
		/// task is scheduled with a single operation on a single device, named after the enum value
		/// (PrintLog gives the task name "PrintLog"), and the job type is serialized as its integer
		/// value.
		/// </summary>
		public async Task<int?> GetJobs(string deviceId, string createdBy, JobListTypes jobType)
		{
			if (createdBy == null)
				return null;

			OperationType jobOperation = JobListTypesToOperationTypesConverter[jobType];
			OperationType[] operationType = { jobOperation };
			var data = JsonHelpers.Serialize(new JobValueItem { JobType = (int)jobType });
			return await this.CreateMultipleJobTasks(new[] { deviceId }, operationType, jobType.ToString(), data, false, createdBy);
		}


		/// <summary>
		/// Returns null for a null deviceId. Otherwise the mapped operation type selects which
		/// stored list to query. All seven map values have a case, so the initial empty list is
		/// only a fallback that the map never reaches.
		/// </summary>
		public List<JobValueItem> GetJobsResult(string deviceId, JobListTypes jobType)
		{
			if (deviceId == null)
				return null;
			var logsService = IoC.Instance().Get<IJobLogsDataAccess>();

			var output = new List<JobValueItem>();
			switch (JobListTypesToOperationTypesConverter[jobType])
			{
				case OperationType.GetPrintStatus:
				{
					output = logsService.GetAllPrintJobStatus(deviceId);
					break;
				}
				case OperationType.GetSendStatus:
				{
					output = logsService.GetAllSendJobStatus(deviceId);
					break;
				}
				case OperationType.GetStoreStatus:
				{
					output = logsService.GetAllStoreJobStatus(deviceId);
					break;
				}
				case OperationType.GetScheduledStatus:
				{
					output = logsService.GetAllScheduledJobStatus(deviceId);
					break;
				}
				case OperationType.GetPrintLog:
				{
					output = logsService.GetAllPrintJobLog(deviceId);
					break;
				}
				case OperationType.GetSendLog:
				{
					output = logsService.GetAllSendJobLog(deviceId);
					break;
				}
				case OperationType.GetStoreLog:
				{
					output = logsService.GetAllStoreJobLog(deviceId);
					break;
				}
			}

			return output;
		}

		/// <summary>
		/// Each missing step yields null: no operation details, an empty result, or a blank file
		/// id. Otherwise the file id is parsed from the first detail's JSON result for the
		/// ExportJob sub-operation, and that file is loaded from storage.
		/// </summary>
		public async Task<FileEntry> ExportJob(int taskId)
		{
			var taskManager = IoC.Instance().Get<ITaskManagerClient>();
			var eventResult = await taskManager.GetTempOpDetails(taskId) ?? null;
			var result = eventResult?.FirstOrDefault();
			FileEntry retVal;
			if (result == null)
			{
				retVal = null;
			}
			else
			{
				var fileId = taskManager.GetResultFromJsonResult(result.jsonResult, SubOperationType.ExportJob);
				if(string.IsNullOrWhiteSpace(fileId)) { 
					retVal = null;
				}
				else
				{
					retVal = await _fileStorage.RetrieveFile(fileId);
				}
			}

			return retVal;
		}

		/// <summary>
		/// The caller's operation type is passed through unchanged as both the single operation and
		/// the task name. MaxEntries and UserLanguage travel together as the serialized parameters.
		/// </summary>
		public async Task<int?> ExportJob(string deviceId, OperationType operationType, int maxEntries, string createdBy, string userLanguage)
		{
			OperationType[] ot = { operationType };
            var data = JsonHelpers.Serialize(new VELRITIX.Utility.DomainModel.Jobs.Export.ExportJobParameters { MaxEntries = maxEntries, UserLanguage = userLanguage });
			return await this.CreateMultipleJobTasks(new[] { deviceId }, ot, operationType.ToString(), data, false, createdBy);
		}

		/// <summary>
		/// The selected jobs and the integer job type are sent together as the parameters of one
		/// CancelJob operation on the device.
		/// </summary>
		public async Task<int?> CancelJob(string deviceId, List<JobValueItem> selectedJobs, int JobType, string createdBy)
		{
			OperationType[] operationType = { OperationType.CancelJob };
			var data = JsonHelpers.Serialize(new CancelJobRequest { SelectedJobs = selectedJobs, JobType = JobType });
			return await this.CreateMultipleJobTasks(new[] { deviceId }, operationType, operationType[0].ToString(), data, false, createdBy);
		}

		/// <summary>
		/// Produces one entry per JobListTypes value, in enum declaration order. Each entry carries
		/// the model's support flags and the device's fax capability, and a null IsSupportFax
		/// counts as false.
		/// </summary>
		public List<SupportProperties> GetConstraints(string deviceId)
        {
			var handler = ModelHandler.GetModelHandler().JobGroupModelHandler;
			var service = IoC.Instance().Get<IDeviceDataAccess>();
			var modelName = service.GetDeviceFilterInfo(deviceId).GetResultModelName();
			var isFaxSupported = service.GetDeviceCapabilities(deviceId).IsSupportFax.GetValueOrDefault();

			var types = ((JobListTypes[])Enum.GetValues(typeof(JobListTypes))).ToList();

			var outputList = new List<SupportProperties>();
			foreach (var supportType in types)
			{
				SupportProperties outputSupportProperties = GetSupport(handler, modelName, supportType);
				// The local enum is converted to the JobController enum by its numeric value, so
				// both enums must keep the same numbering.
				outputSupportProperties.JobListType = (JobController.JobListTypes) supportType;
				outputSupportProperties.isFaxInstalled = isFaxSupported;
				outputList.Add(outputSupportProperties);
			}

			return outputList;
		}

        /// <summary>
        /// The set holds at most one entry, so each Any reduces to that entry's flag and Max to its
        /// column value. If the handler throws or returns null, a default SupportProperties is
        /// returned. Only the thrown case is logged, at debug level.
        /// </summary>
        private SupportProperties GetSupport(JobModelGroupHandler handler, string modelName, JobListTypes type)
        {
			var supports = new HashSet<SupportProperties>();

			var typeJobLog = (JobController.JobListTypes) type;
			try
			{
				var support = handler.GetSupportProperties(modelName, typeJobLog);
				if(support != null) 
					supports.Add(support);
			}
			catch (Exception)
			{
				_logger.LogDebug($"Device`s model name '{modelName}' wasn`t founded.");
			}

			var output = new SupportProperties();
			if (supports.Any())
			{
				output.JobNumber 					= supports.Any(s => s.JobNumber);
				output.Status 						= supports.Any(s => s.Status);
				output.JobType 						= supports.Any(s => s.JobType);
				output.JobName 						= supports.Any(s => s.JobName);
				output.AccountName 					= supports.Any(s => s.AccountName);
				output.UserName 					= supports.Any(s => s.UserName);
				output.LoginUserName 				= supports.Any(s => s.LoginUserName);
				output.StartTime 					= supports.Any(s => s.StartTime);
				output.EndTime 						= supports.Any(s => s.EndTime);
				output.OriginalPages 				= supports.Any(s => s.OriginalPages);
				output.ColorMono 					= supports.Any(s => s.ColorMono);
				output.PrintedPages 				= supports.Any(s => s.PrintedPages);
				output.Copies 						= supports.Any(s => s.Copies);
				output.Pages 						= supports.Any(s => s.Pages);
				output.NumberOfCompletedCopies 		= supports.Any(s => s.NumberOfCompletedCopies);
				output.SenderInfo 					= supports.Any(s => s.SenderInfo);
				output.BoxType 						= supports.Any(s => s.BoxType);
				output.Destination 					= supports.Any(s => s.Destination);
				// Unlike the boolean flags, which are combined with a logical or, this field takes
				// the largest value among the entries.
				output.SupportedGridColumns 		= supports.Max(s => s.SupportedGridColumns);
				output.IsSupported 					= supports.Any(s => s.IsSupported);
			}

			return output;
        }

		/// <summary>
		/// Builds one operation per operation type, all sharing the same parameters string, and one
		/// device target per id, scheduled to run now. Any exception from scheduling is logged and
		/// returned as null, so callers see the same result as a null createdBy in GetJobs.
		/// </summary>
		private async Task<int?> CreateMultipleJobTasks(IEnumerable<string> DeviceIds, IEnumerable<OperationType> operationTypes, string taskName, string data = null, 
			bool persistent = true, string createdBy = null)
		{
            // This query is lazy and is enumerated only by ToList when the request is built.
            var targets = DeviceIds
                .Select(x => new OperationTarget { Target = x, TargetType = TargetType.Device });
            var operations = operationTypes
                .Select(d => new Operation
                {
                    Type = d,
                    Parameters = data
                }).ToList();
            var request = new ScheduleTaskRequest
            {
                TaskName = taskName,
                CreatedBy = createdBy,
                Persistent = persistent,
                TaskType = TaskType.Device,
                Schedule = TaskTrigger.Now,
                Operations = operations,
                Targets = targets.ToList()
            };
            var taskManagerClient = IoC.Instance().Get<ITaskManagerClient>();
            try
            {
                var taskId = await taskManagerClient.ScheduleTask(request);
                return taskId;
            }
            catch (Exception ex)
            {
                _logger.LogError($"Exception caught during task creation. Exception: {ex}");
                return null;
            }
        }
	}
}
