using VELRITIX.AccessDevice.JobController.ModelHandling;
using VELRITIX.Service.Device.Filters.Attribute;
using VELRITIX.Service.Jobs.Services;
using VELRITIX.Utility.DomainModel.Jobs;
using VELRITIX.Utility.DomainModel.Jobs.Enum;
using VELRITIX.Utility.DomainModel.Service;
using VELRITIX.Worker.Jobs.Controllers;
using VELRITIX.Worker.Jobs.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELRITIX.Service.Jobs.Controllers
{
    /// <summary>
    /// The class-level attributes apply to every action below. Actions add their own role and
    /// device-status attributes on top of these.
    /// </summary>
    [Authorize]
    [RoleAuthorization(UserRoles.Admin)]
    [ApplicationRoute(typeof(JobServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(JobController))]
    public class JobController : JobWorkerController<JobController>
    {
        private readonly IJobService jobService;
        private readonly ILogger<JobController> _logger;

        /// <summary>
        /// The same logger goes to the base worker controller and is also kept here for the debug
        /// messages in the export actions.
        /// </summary>
        public JobController(IJobService jobService, IRequestContainer requestContainer, ILogger<JobController> logger, IJobWorkerService workerService)
            : base(requestContainer, workerService, logger)
        {
            this.jobService = jobService;
            _logger = logger;
        }

        /// <summary>
        /// Create a task that retrives job list from device
        /// </summary>
        /// <remarks>
        /// Retrieving jobs that were momorized on sent device
        /// </remarks>
        /// <param name="deviceId">Device Id. The device controller will handle the jobs of the selected device</param>
        /// <param name="jobType">Avaliable job types <see cref="Utility.DomainModel.Jobs.Enum.JobListTypes">here</see> </param>
        /// <returns>Response with TaskId</returns>
        [HttpGet]
        [Route("devices/{deviceId}/jobs")]
        [Produces(typeof(int))]
        [RoleAuthorization(UserRoles.Operator)]
        [DeviceStatus("deviceId", readyRequired: true, checkConstraints: false)]
        [Versions("v4.1")]
        public async Task<IActionResult> GetJobs([FromRoute] string deviceId, [FromQuery] JobListTypes jobType)
        {
            // A null, empty or whitespace-only id is answered with 400 before any service call.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return BadRequest("Device not found");
            }

            // Model binding accepts any integer for an enum query value, including numbers that
            // match no JobListTypes member, so undefined values are rejected here before they
            // reach the service.
            if (!Enum.IsDefined(typeof(JobListTypes), jobType))
            {
                return BadRequest("Invalid job type");
            }

            try
            {
                // The login of the calling user goes to the service with the request, so the
                // created task belongs to that user.
                var taskId = await jobService.GetJobs(deviceId, RequestUserService.GetUserLogin(HttpContext.User), jobType);

                // A null task id means no task was created. Throwing here sends the request
                // through the catch below, so the client gets the same 500 response as for any
                // failure inside the service call.
                if (!taskId.HasValue)
                {
                    // This exception never leaves the method. Only its effect, the 500 below, is
                    // seen by the caller.
                    throw new Exception("Failed to create task");
                }

                // The body holds only the task id. The job list is fetched later through the
                // jobs-result route.
                return Ok(taskId);
            }
            catch (Exception)
            {
                // Every failure, including the one thrown above, gives this fixed message and
                // status 500.
                return StatusCode(500, "Internal server error occored. " + "Cannot retrieve Job logs.");
            }
        }


        [HttpGet]
        [Route("devices/{deviceId}/jobs-result")]
        [Produces(typeof(List<JobValueItem>))]
        [RoleAuthorization(UserRoles.Operator)]
        [Versions("v4.1")]
        public IActionResult GetJobsResult([FromRoute] string deviceId, [FromQuery] JobListTypes jobType)
        {
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return BadRequest("Device not found");
            }

            if (!Enum.IsDefined(typeof(JobListTypes), jobType))
            {
                return BadRequest("Invalid job type");
            }

            try
            {
                // This is a synchronous read of results gathered by a task that GetJobs started
                // earlier, selected by device and job type.
                var response = jobService.GetJobsResult(deviceId, jobType);

                // A null result is treated as a failure and turned into a 500. Any non-null
                // result, including an empty list, is returned as 200.
                if (response == null)
                {
                    throw new Exception("Job log data is empty");
                }

                return Ok(response);
            }
            catch (Exception)
            {
                return StatusCode(500, "Internal server error occored. " + "Cannot retrieve Job logs.");
            }
        }

        /// <summary>
        /// Create a task that exports print jobs
        /// </summary>
        /// <remarks>
        /// Export print jobs that were momorized on sent device
        /// </remarks>
        /// <param name="deviceId">Device Id. The device controller will handle the jobs of the selected device</param>
        /// <param name="request">Job export request. A valid output stream and a maximum count of jobs can be provided (between 1 and 10.000). 
        /// If nothing is supplied default values are used (/home/root/Box/joblog.CSV and 1000 print jobs)</param>
        /// <returns>Response with taskId</returns>
        [HttpPost]
        [Route("devices/{deviceId}/export-print-job")]
        [Produces(typeof(int))]
        [RoleAuthorization(UserRoles.Operator)]
        [DeviceStatus("deviceId", readyRequired: true, checkConstraints: false)]
        [Versions("v4.1")]
        public async Task<IActionResult> ExportPrintJob(string deviceId, [FromBody] Utility.DomainModel.Jobs.Export.ExportJobRequest request)
        {
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return BadRequest("Device not found");
            }

            // A missing or unreadable JSON body binds to null and is answered with 400.
            if (request == null)
            {
                return BadRequest("Request can not be null");
            }

            try
            {
                // The request language is passed along with the max entry count, so the export
                // task can use it for the file it produces.
                var taskId = await jobService.ExportJob(deviceId, OperationType.ExportPrintJobRequest, request.MaxEntries, RequestUserService.GetUserLogin(HttpContext.User), RequestHelper.GetLanguage(Request));

                // The task id is logged at debug level only, so trace an export by it when debug
                // logging is on.
                _logger.LogDebug("Exporting print job. (taskId - {0})", taskId);

                return Ok(taskId);
            }
            catch (Exception)
            {
                return StatusCode(500, "Internal server error occored. " + "Cannot export job logs.");
            }
        }

        /// <summary>
        /// Create a task that exports send jobs
        /// </summary>
        /// <remarks>
        /// Export send jobs that were memorized on sent device
        /// </remarks>
        /// <param name="deviceId">Device Id. The device controller will handle the jobs of the selected device</param>
        /// <param name="request">Job export request. A valid output stream and a maximum count of jobs can be provided (between 1 and 10.000). 
        /// If nothing is supplied default values are used (/home/root/Box/joblog.CSV and 1000 send jobs)</param>
        /// <returns>Response with taskId</returns>
        [HttpPost]
        [Route("devices/{deviceId}/export-send-job")]
        [Produces(typeof(int))]
        [RoleAuthorization(UserRoles.Operator)]
        [DeviceStatus("deviceId", readyRequired: true, checkConstraints: false)]
        [Versions("v4.1")]
        public async Task<IActionResult> ExportSendJob(string deviceId, [FromBody] Utility.DomainModel.Jobs.Export.ExportJobRequest request)
        {
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return BadRequest("Device not found");
            }


            if (request == null)
            {
                return BadRequest("Request can not be null");
            }

            try
            {
                // This is the same flow as the print export, with the send operation type
                // selecting which log is exported.
                var taskId = await jobService.ExportJob(deviceId, OperationType.ExportSendJobRequest, request.MaxEntries, RequestUserService.GetUserLogin(HttpContext.User), RequestHelper.GetLanguage(Request));

                _logger.LogDebug("Exporting send job. (taskId - {0})", taskId);

                return Ok(taskId);
            }
            catch (Exception)
            {
                return StatusCode(500, "Internal server error occored. " + "Cannot export job logs.");
            }
        }

        /// <summary>
        /// Create a task that exports store jobs
        /// </summary>
        /// <remarks>
        ///  Export store jobs that were memorized on sent device
        /// </remarks>
        /// <param name="deviceId">Device Id. The device controller will handle the jobs of the selected device</param>
        /// <param name="request">Job export request. A valid output stream and a maximum count of jobs can be provided (between 1 and 10.000). 
        /// If nothing is supplied default values are used (/home/root/Box/joblog.CSV and 1000 store jobs)</param>
        /// <returns>Response with taskId</returns>
        [HttpPost]
        [Route("devices/{deviceId}/export-store-job")]
        [Produces(typeof(int))]
        [RoleAuthorization(UserRoles.Operator)]
        [DeviceStatus("deviceId", readyRequired: true, checkConstraints: false)]
        [Versions("v4.1")]
        public async Task<IActionResult> ExportStoreJob(string deviceId, [FromBody] Utility.DomainModel.Jobs.Export.ExportJobRequest request)
        {
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return BadRequest("Device not found");
            }

            if (request == null)
            {
                return BadRequest("Request can not be null");
            }

            // Store exports accept only 1 to 10000 entries inclusive. For example, 0 or 10001 gets
            // 400 before any task is created.
            if ((request.MaxEntries < 1) || (request.MaxEntries > 10000))
            {
                return BadRequest("Invalid Entry");
            }

            try
            {
                // The operation type tells the service which job log to export. The returned id is
                // what the export download route expects.
                var taskId = await jobService.ExportJob(deviceId, OperationType.ExportStoreJobRequest, request.MaxEntries, RequestUserService.GetUserLogin(HttpContext.User), RequestHelper.GetLanguage(Request));

                _logger.LogDebug("Exporting store job. (taskId - {0})", taskId);

                return Ok(taskId);
            }
            catch (Exception)
            {
                return StatusCode(500, "Internal server error occored. " + "Cannot export job logs.");
            }
        }


        /// <summary>
        /// Cancels the selected jobs
        /// </summary>
        /// <param name="deviceId">Device Id. The device controller will handle the jobs of the selected device</param>
        /// <param name="request">Actions that should be done with the selected jobs</param>
        /// <returns>Status on the number of jobs processed and not processed</returns>
        [HttpPost]
        [Route("devices/{deviceId}/cancel-job")]
        [Produces(typeof(int))]
        [RoleAuthorization(UserRoles.Operator)]
        [DeviceStatus("deviceId", readyRequired: true, checkConstraints: false)]
        [Versions("v4.1")]
        public async Task<IActionResult> CancelJob(string deviceId, [FromBody] Utility.DomainModel.Jobs.CancelJobRequest request)
        {

            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return BadRequest("Device not found");
            }

            if (request == null)
            {
                return BadRequest("Request can not be null");
            }

            try
            {
                // The selected jobs and job type are passed through unchanged. Whatever list the
                // service returns is sent back as the response body.
                var responses = await jobService.CancelJob(deviceId, request.SelectedJobs, request.JobType, RequestUserService.GetUserLogin(HttpContext.User));

                return Ok(responses);
            }
            catch (Exception)
            {
                // Any failure while cancelling gives 500 with this fixed text.
                return StatusCode(500, "Internal server error occored. " + "Cannot cancel Job logs.");
            }
        }

        /// <summary>
        /// Downloads job export file
        /// </summary>
        /// <param name="taskId">Queue task id of the export task <see cref="ExportJob(string, OBROVIK.Utility.DomainModel.Service.OperationType, int, string, Ciao.Framework.Globalization.PreferredCultureInfo)">ExportJob</see></param>
        /// <returns>File download of the log</returns>
        [HttpGet]
        [Route("export/tasks/{taskId}")]
        [Produces(typeof(FileResult))]
        [RoleAuthorization(UserRoles.Operator)]
        [IgnoreAntiforgeryToken]
        [Versions("v4.1")]
        public async Task<IActionResult> ExportJob(int taskId)
        {
            // Task ids are positive, so zero and negative values are rejected before the service
            // lookup.
            if (taskId <= 0)
            {
                return BadRequest("A task id cannot be less or equal 0");
            }

            // This overload looks up a finished export by task id and does not talk to the device
            // directly.
            var entry = await jobService.ExportJob(taskId);

            // An unknown task and a task without a file both give 404. The caller cannot tell them
            // apart from the response.
            if (entry == null || entry.FileStream == null)
            {
                return NotFound("Job log cannot be exported");
            }

            // FileStreamResult disposes the stream once the response is written, so the stream
            // from the entry must not be reused after this. FriendlyFileName becomes the download
            // name in the Content-Disposition header.
            return new FileStreamResult(entry.FileStream, Microsoft.Net.Http.Headers.MediaTypeHeaderValue.Parse("text/csv")) { FileDownloadName = entry.FriendlyFileName };
        }

        /// <summary>
        /// Gets job control supported properties, constraints min, max and items
        /// </summary>
        /// <param name="deviceId">Device Id. The device controller will handle the jobs of the selected device</param>
        /// <returns>Job Control supported properties, constraints min, max and items</returns>
        [HttpGet]
        [Route("devices/{deviceId}/constraints")]
        [Produces(typeof(SupportProperties))]
        [RoleAuthorization(UserRoles.Operator)]
        [DeviceStatus("deviceId", readyRequired: true, checkConstraints: false)]
        [Versions("v4.1")]
        public IActionResult GetConstraints([FromRoute] string deviceId)
        {
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return BadRequest("Device not found");
            }

            try
            {
                // The service result is returned as it is, with no null check, so a null result
                // gives 200 with an empty body.
                return Ok(jobService.GetConstraints(deviceId));
            }
            catch (Exception)
            {
                // Any failure while reading constraints gives 500 with this fixed text.
                return StatusCode(500, "Internal server error occored. " + "Cannot retrieve constraints.");
            }
        }
    }
}
