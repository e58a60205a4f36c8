/*
 * Exposes the HTTP endpoints of the Minezo import to administrators: uploading a backup archive,
 * starting an import from the stored file, and downloading a CSV summary of a finished import
 * task. Each action checks its input, hands the work to the lazily resolved import service and
 * maps the outcome to a status code. A client calls Upload first, passes the returned file
 * identifier to StartImport, and then passes the task identifier from that call to DownloadResult.
 */
using VELRITIX.Service.ImportMinezo.Service.Abstract;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade.Attributes;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.Worker.ImportMinezo.Controller;

namespace VELRITIX.Service.ImportMinezo.Controller
{
    [Authorize]
    [ApplicationRoute(typeof(ImportMinezoDescriptior))]
    [UnhandledExceptionFilter(typeof(ImportMinezoController))]
    [RoleAuthorization(UserRoles.TitanAdmin)]
    public class ImportMinezoController : ImportMinezoWorkerController<ImportMinezoController>
    {
        /// <summary>
        /// The service is resolved from the container the first time it is used, not when the
        /// controller is built.
        /// </summary>
        private readonly Lazy<IImportMinezoService> _service = IoC.Instance().GetLazy<IImportMinezoService>();
        private IImportMinezoService service
        {
            get
            {
                return _service.Value;
            }
        }

        public ImportMinezoController(IRequestContainer requestContainer,
                                           ILogger<ImportMinezoController> logger) : base(requestContainer, logger)
        {
        }

        [HttpPost]
        [Route("import/minezo/{fileId}")]
        [Produces(typeof(int?))]
        [Versions("v0.9")]
        public async Task<IActionResult> StartImport([Required] string fileId)
        {
            // A null or empty identifier gets a 400 before any task is scheduled.
            if (string.IsNullOrEmpty(fileId))
            {
                return BadRequest("fileId ids cannot be empty");
            }
            // The calling user's login is recorded as the task's creator, and the task identifier
            // from the task manager becomes the body.
            int? response = await service.StartImport(fileId, RequestUserService.GetUserLogin(HttpContext.User));
            return new ObjectResult(response);
        }

        [HttpPost]
        [Route("import/minezo/upload")]
        [Produces(typeof(int?))]
        [DisableRequestSizeLimit]
        [Versions("v0.9")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [RequestFormSizeLimit(int.MaxValue)]
        public async Task<IActionResult> Upload([Required][FromForm(Name = "file")] IFormFile? file)
        {
            // Uploads are refused with 405 whenever devices already exist, and this check runs
            // before the file itself is examined.
            if (service.DevicesExists())
            {
                return new ObjectResult("Import is not allowed")
                {
                    StatusCode = StatusCodes.Status405MethodNotAllowed
                };
            }
            if (file == null || file.Length == 0)
            {
                return BadRequest("file is null or empty");
            }

            string response;
            // The service throws ArgumentException when the database engine does not support
            // upload, and that message goes back to the client as a 400.
            try
            {
                response = await service.UploadFile(file);
            }
            catch (ArgumentException ex)
            {
                return BadRequest(ex.Message);
            }

            // A null or empty result means the archive lacked the expected entry, so nothing was
            // stored.
            if (string.IsNullOrEmpty(response))
            {
                logger.LogError("Upload Incorrect file");
                return BadRequest("LBL-DEVICE_USER-INVALID_FILE");
            }

            // The body is the storage identifier that StartImport later takes as fileId.
            return Ok(response);
        }

        [HttpGet]
        [Route("import/minezo/{taskId}/download")]
        [Produces(typeof(int?))]
        [Versions("v0.9")]
        [IgnoreAntiforgeryToken]
        public async Task<IActionResult> DownloadResult([Required] int taskId)
        {
            if (taskId <= 0)
            {
                return new BadRequestObjectResult("Invalid taskId");
            }
            string userLanguage = GetFirstLanguage();
            System.IO.Stream stream = await service.GenerateResult(taskId, userLanguage);
            if (stream == null)
            {
                return new NotFoundObjectResult("Task was not found");
            }

            // The name uses the server's local time as month, day and year, then hour and minute
            // on a 24-hour clock.
            return new FileStreamResult(stream, "application/csv")
            {
                FileDownloadName = "ImportMinezo-" + DateTime.Now.ToString("MMddyyyy-HHmm", CultureInfo.CurrentCulture) + ".csv"
            };
        }

        /// <summary>
        /// Keeps the first comma-separated entry of Accept-Language along with any quality suffix,
        /// so "en-US,en;q=0.9" yields "en-US" and "fr;q=0.8,en" yields "fr;q=0.8".
        /// </summary>
        private string GetFirstLanguage()
        {
            return Request.Headers["Accept-Language"].ToString().Split(',').FirstOrDefault();
        }
    }
}
