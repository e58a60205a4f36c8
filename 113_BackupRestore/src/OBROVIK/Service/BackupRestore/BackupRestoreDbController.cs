/*
 * Exposes HTTP endpoints for managing database backup files in a backup folder, for scheduling
 * backup and restore tasks, and for reading and saving the feature's settings and folder path.
 * Each action hands its inputs to the injected backup/restore database service and turns its
 * filesystem exceptions into status codes. Most failure bodies are label keys, though some pass
 * exception messages through. The controller holds no per-request state beyond the injected
 * service and logger, so actions can be called in any order. Access is gated at class level by
 * authentication and a role attribute, with one anonymous exception for the restore result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Service.BackupRestore.Services;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.BackupRestore;
using OBROVIK.Utility.DomainModel.BackupRestore.Enums;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Worker.BackupRestore.Controllers;
using OBROVIK.Worker.BackupRestore.Services;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

namespace OBROVIK.Service.BackupRestore;

/// <summary>
/// Represents backup restore database controller
/// </summary>
[Authorize]
[ApplicationRoute(typeof(global::BackupRestore.BackupRestoreServiceDescriptor))]
[UnhandledExceptionFilter(typeof(BackupRestoreDbController))]
[RoleAuthorization(UserRoles.ServiceAccountsManagement)]
public class BackupRestoreDbController : BackupRestoreWorkerController<BackupRestoreDbController>
{
    /// <summary>
    /// Every action delegates its real work to this service; the only filesystem access done
    /// directly in this class is the static folder check at the bottom.
    /// </summary>
    private readonly IBackupRestoreDbService _backupRestoreDbService;
    /// <summary>
    /// The same logger instance is also handed to the base controller, so both log under this
    /// controller's category.
    /// </summary>
    private readonly ILogger<BackupRestoreDbController> _logger;

    /// <summary>
    /// Represents backup restore database controller constructor
    /// </summary>
    /// <param name="requestContainer">Request container</param>
    /// <param name="logger">Logger</param>
    /// <param name="workerService">Backup Restore worker service</param>
    /// <param name="backupRestoreDbService">Backup Restore database service</param>
    public BackupRestoreDbController(IRequestContainer requestContainer, ILogger<BackupRestoreDbController> logger, IBackupRestoreWorkerService workerService, IBackupRestoreDbService backupRestoreDbService)
        : base(requestContainer, workerService, logger)
    {
        _backupRestoreDbService = backupRestoreDbService;
        _logger = logger;
    }

    /// <summary>
    /// Gets backups that store in the backup folder
    /// </summary>
    /// <param name="gridColumn">Backup grid column</param>
    /// <param name="sortingOrder">Sorting order</param>
    /// <returns>Returns backup models</returns>
    [HttpGet]
    [Route("backups")]
    [Produces(typeof(IEnumerable<BackupModel>))]
    [Versions("v1.2")]
    public async Task<IActionResult> GetBackups([FromQuery] BackupGridColumn gridColumn, [FromQuery] SortingOrder sortingOrder)
    {
        // GetBackups is the only action that writes a debug entry on entry; the others log only on
        // failure.
        _logger.LogDebug("GetBackups() started");

        try
        {
            // Column and direction are passed through unchanged, so any sorting or validation of
            // these enum values is done by the service.
            IEnumerable<BackupModel> backupModels = _backupRestoreDbService.GetBackups(gridColumn, sortingOrder);

            return Ok(backupModels);
        }
        catch (DirectoryNotFoundException ex)
        {
            _logger.LogError($"GetBackups() failed. DirectoryNotFoundException: {ex}");
            // The response body is a fixed label key rather than the exception text, so the folder
            // path carried by the exception goes only to the log.
            return NotFound("LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_NOT_FOUND");
        }
        catch (UnauthorizedAccessException ex)
        {
            _logger.LogError($"GetBackups() failed. UnauthorizedAccessException: {ex}");
            return StatusCode(StatusCodes.Status403Forbidden, "LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_ACCESS_DENIED");
        }
    }

    /// <summary>
    /// Uploads backup file to the backup path
    /// </summary>
    /// <param name="file">File</param>
    /// <returns>Returns action result</returns>
    [HttpPost]
    [RequestSizeLimit(long.MaxValue)]
    [Route("backups/upload")]
    [Produces(typeof(OkResult))]
    [Versions("v1.2")]
    public async Task<IActionResult> UploadBackup([Required] IFormFile file)
    {
        // Catch order matters: DirectoryNotFoundException derives from IOException and must stay
        // above the IOException catch, otherwise a missing folder would be reported as an existing
        // file. Any other IOException, including FileNotFoundException, ends up under the
        // already-exists label.
        try
        {
            // The request size limit on this action is raised to long.MaxValue, so large archives
            // reach this call. The client-supplied file name is passed as is, and any
            // ArgumentException the service raises about it becomes a 400.
            _backupRestoreDbService.UploadBackup(file.OpenReadStream(), file.FileName);

            return Ok();
        }
        catch (DirectoryNotFoundException ex)
        {
            _logger.LogError($"UploadBackup() failed. DirectoryNotFoundException: {ex}");
            return NotFound("LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_NOT_FOUND");
        }
        catch (UnauthorizedAccessException ex)
        {
            _logger.LogError($"UploadBackup() failed. UnauthorizedAccessException: {ex}");
            return StatusCode(StatusCodes.Status403Forbidden, "LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_ACCESS_DENIED");
        }
        catch (ArgumentException ex)
        {
            _logger.LogError($"UploadBackup() failed. ArgumentException: {ex}");
            // The service's ArgumentException message is returned verbatim as the response body,
            // so the wording chosen there is what the client sees.
            return BadRequest(ex.Message);
        }
        catch (IOException ex)
        {
            _logger.LogError($"UploadBackup() failed. ArgumentException: {ex}");
            return BadRequest("LBL_BACKUP_RESTORE_FEATURE_FILE_ALREADY_EXIST");
        }
    }

    /// <summary>
    /// Downloads backup`s zip file
    /// </summary>
    /// <param name="fileName">File name</param>
    /// <returns>Returns file stream as action result</returns>
    [HttpGet]
    [Route("backups/{fileName}/download")]
    [Produces(typeof(OkResult))]
    [Versions("v1.2")]
    [IgnoreAntiforgeryToken]
    public async Task<IActionResult> DownloadBackup([Required, FromRoute] string fileName)
    {
        // Only exceptions thrown while the service opens the stream are caught here. Copying to
        // the response happens after the action returns, and FileStreamResult disposes the stream
        // once it has been written.
        try
        {
            // The content type is always application/zip whatever the file holds, and
            // FileDownloadName makes the response an attachment named after the route value.
            return new FileStreamResult(_backupRestoreDbService.DownloadBackup(fileName), "application/zip") { FileDownloadName = fileName };
        }
        catch (DirectoryNotFoundException ex)
        {
            _logger.LogError($"DownloadBackup({fileName}) failed. DirectoryNotFoundException: {ex}");
            return NotFound("LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_NOT_FOUND");
        }
        catch (FileNotFoundException ex)
        {
            // FileNotFoundException is handled separately so a missing file gets its own label.
            // Because no general IOException catch follows, other IO failures propagate out of the
            // action.
            _logger.LogError($"DownloadBackup({fileName}) failed. FileNotFoundException: {ex}");
            return NotFound("LBL_BACKUP_RESTORE_FEATURE_FILE_NOT_FOUND");
        }
        catch (UnauthorizedAccessException ex)
        {
            _logger.LogError($"DownloadBackup({fileName}) failed. UnauthorizedAccessException: {ex}");
            return StatusCode(StatusCodes.Status403Forbidden, "LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_ACCESS_DENIED");
        }
        catch (ArgumentException ex)
        {
            _logger.LogError($"DownloadBackup({fileName}) failed. ArgumentException: {ex}");
            return BadRequest(ex.Message);
        }
    }

    /// <summary>
    /// Gets backup file by its name
    /// </summary>
    /// <param name="fileName">File name</param>
    /// <returns>Returns backup model</returns>
    [HttpGet]
    [Route("backups/{fileName}")]
    [Produces(typeof(BackupModel))]
    [Versions("v1.2")]
    public async Task<IActionResult> GetBackup([FromRoute] string fileName)
    {
        try
        {
            // Lookup by name is left to the service. A missing folder and a missing file map to
            // different 404 labels below.
            BackupModel backupModel = _backupRestoreDbService.GetBackup(fileName);

            return Ok(backupModel);
        }
        catch (DirectoryNotFoundException ex)
        {
            _logger.LogError($"GetBackup({fileName}) failed. DirectoryNotFoundException: {ex}");
            return NotFound("LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_NOT_FOUND");
        }
        catch (FileNotFoundException ex)
        {
            _logger.LogError($"GetBackup({fileName}) failed. FileNotFoundException: {ex}");
            return NotFound("LBL_BACKUP_RESTORE_FEATURE_FILE_NOT_FOUND");
        }
        catch (UnauthorizedAccessException ex)
        {
            _logger.LogError($"GetBackup({fileName}) failed. UnauthorizedAccessException: {ex}");
            return StatusCode(StatusCodes.Status403Forbidden, "LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_ACCESS_DENIED");
        }
        catch (ArgumentException ex)
        {
            _logger.LogError($"GetBackup({fileName}) failed. ArgumentException: {ex}");
            return BadRequest(ex.Message);
        }
    }

    /// <summary>
    /// Renames file
    /// </summary>
    /// <param name="fileName">File name</param>
    /// <param name="newFileName">New file name</param>
    /// <returns>Returns status code</returns>
    [HttpPut]
    [Route("backups/{fileName}")]
    [Produces(typeof(HttpStatusCode))]
    [Versions("v1.2")]
    public async Task<IActionResult> RenameFile([FromRoute] string fileName, [FromQuery] string newFileName)
    {
        // Unlike the other file actions, every handled failure here, including not-found and
        // access-denied cases, is answered with 400 rather than 404 or 403.
        try
        {
            _backupRestoreDbService.RenameFile(fileName, newFileName);

            return Ok();
        }
        catch (DirectoryNotFoundException ex)
        {
            _logger.LogError($"RenameFile({fileName}, {newFileName}) failed. DirectoryNotFoundException: {ex}");
            return BadRequest("LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_NOT_FOUND");
        }
        catch (FileNotFoundException ex)
        {
            _logger.LogError($"RenameFile({fileName}, {newFileName}) failed. FileNotFoundException: {ex}");
            return BadRequest("LBL_BACKUP_RESTORE_FEATURE_FILE_NOT_FOUND");
        }
        catch (IOException ex) when (ex.Message == "LBL_BACKUP_RESTORE_FEATURE_FILE_ALREADY_EXIST")
        {
            _logger.LogError($"RenameFile({fileName}, {newFileName}) failed. File already exist: {ex}");
            return BadRequest(ex.Message);
        }
        catch (UnauthorizedAccessException ex)
        {
            _logger.LogError($"RenameFile({fileName}, {newFileName}) failed. UnauthorizedAccessException: {ex}");
            return BadRequest("LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_ACCESS_DENIED");
        }
        catch (ArgumentException ex)
        {
            _logger.LogError($"RenameFile({fileName}, {newFileName}) failed. ArgumentException: {ex}");
            return BadRequest(ex.Message);
        }
    }

    /// <summary>
    /// Deletes file
    /// </summary>
    /// <param name="fileName">File name</param>
    /// <returns>Returns action result</returns>
    [HttpDelete]
    [Route("backups/{fileName}")]
    [Produces(typeof(OkResult))]
    [Versions("v1.2")]
    public async Task<IActionResult> DeleteFile([Required, FromRoute] string fileName)
    {
        try
        {
            // The name is required by model validation before this call, and a
            // FileNotFoundException's own message is returned as the 404 body.
            _backupRestoreDbService.DeleteFile(fileName);

            return Ok();
        }
        catch (DirectoryNotFoundException ex)
        {
            _logger.LogError($"DeleteFile({fileName}) failed. DirectoryNotFoundException: {ex}");
            return NotFound("LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_NOT_FOUND");
        }
        catch (FileNotFoundException ex)
        {
            _logger.LogError($"DeleteFile({fileName}) failed. FileNotFoundException: {ex}");
            return NotFound(ex.Message);
        }
        catch (UnauthorizedAccessException ex)
        {
            _logger.LogError($"DeleteFile({fileName}) failed. UnauthorizedAccessException: {ex}");
            return StatusCode(StatusCodes.Status403Forbidden, "LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_ACCESS_DENIED");
        }
        catch (ArgumentException ex)
        {
            _logger.LogError($"DeleteFile({fileName}) failed. ArgumentException: {ex}");
            return BadRequest(ex.Message);
        }
    }

    /// <summary>
    /// Deletes files
    /// </summary>
    /// <param name="fileNames">File names</param>
    /// <returns>Returns action result</returns>
    [HttpDelete]
    [Route("backups")]
    [Produces(typeof(HttpStatusCode))]
    [Versions("v1.7")]
    public IActionResult Delete([FromBody] IEnumerable<string> fileNames)
    {
        // Each handled branch assigns the result. An unhandled exception leaves the method before
        // the return, so null is never returned.
        IActionResult result = null;
        try
        {
            // All names are handed over in one call. A failure produces a single error response
            // that does not say which names were processed.
            _backupRestoreDbService.DeleteFiles(fileNames);

            result = Ok();
        }
        catch (DirectoryNotFoundException ex)
        {
            _logger.LogError($"Delete() failed. DirectoryNotFoundException: {ex}");
            result = NotFound("LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_NOT_FOUND");
        }
        catch (FileNotFoundException ex)
        {
            _logger.LogError($"Delete() failed. FileNotFoundException: {ex}");
            result = NotFound(ex.Message);
        }
        catch (UnauthorizedAccessException ex)
        {
            _logger.LogError($"Delete() failed. DirectoryNotFoundException: {ex}");
            result = StatusCode(StatusCodes.Status403Forbidden, "LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_ACCESS_DENIED");
        }
        catch (ArgumentException ex)
        {
            _logger.LogError($"Delete() failed. ArgumentException: {ex}");
            result = BadRequest(ex.Message);
        }

        return result;
    }

    /// <summary>
    /// Schedules backup database task
    /// </summary>
    /// <param name="request">Schedule task request</param>
    /// <returns>Returns action result</returns>
    [HttpPost]
    [Route("task/backup")]
    [Produces(typeof(int))]
    [Versions("v1.2")]
    public async Task<IActionResult> ScheduleBackupDatabaseTask([FromBody] ScheduleTaskBaseRequest request)
    {
        try
        {
            // If there is no HttpContext, the null-conditional yields a null login, which is still
            // passed to the service.
            string userLogin = HttpContext?.User.GetUserLogin();

            // The service's integer task id is the response body, so clients can refer to the
            // scheduled task later.
            int taskId = await _backupRestoreDbService.ScheduleBackupDatabaseTask(request, userLogin);

            return Ok(taskId);
        }
        catch (ArgumentException ex)
        {
            _logger.LogError($"ScheduleBackupDatabase() failed. ArgumentException: {ex}");
            return BadRequest(ex.Message);
        }
    }

    /// <summary>
    /// Schedules restore database task
    /// </summary>
    /// <param name="request">Request</param>
    /// <returns>Returns action result</returns>
    [HttpPost]
    [Route("task/restore")]
    [Produces(typeof(int))]
    [Versions("v1.2")]
    public async Task<IActionResult> ScheduleRestoreDatabaseTask([FromBody] ScheduleRestoreTaskRequest request)
    {
        try
        {
            string userLogin = HttpContext?.User.GetUserLogin();
            // This follows the same flow as scheduling a backup, but uses the restore request
            // type. Only ArgumentException is turned into a 400 here.
            int taskId = await _backupRestoreDbService.ScheduleRestoreDatabaseTask(request, userLogin);

            return Ok(taskId);
        }
        catch (ArgumentException ex)
        {
            _logger.LogError($"ScheduleRestoreDatabase() failed. ArgumentException: {ex}");
            return BadRequest(ex.Message);
        }
    }

    /// <summary>
    /// Saves backup restore settings
    /// </summary>
    /// <param name="request">Request</param>
    /// <returns>Returns action result</returns>
    [HttpPost]
    [Route("config")]
    [Produces(typeof(OkResult))]
    [Versions("v1.2")]
    public async Task<IActionResult> SaveSettings([FromBody] ScheduleTaskBaseRequest request)
    {
        // No exceptions are handled here, so any failure in saving propagates out of the action.
        // The settings share the ScheduleTaskBaseRequest shape that GetSettings returns.
        _backupRestoreDbService.SaveSettings(request);

        return Ok();
    }

    /// <summary>
    /// Gets backup restore settings
    /// </summary>
    /// <returns>Returns backup restore settings</returns>
    [HttpGet]
    [Route("config")]
    [Produces(typeof(ScheduleTaskBaseRequest))]
    [Versions("v1.2")]
    public async Task<IActionResult> GetSettings()
    {
        // The same type accepted by SaveSettings is returned, so a client can read, edit and post
        // the settings back.
        ScheduleTaskBaseRequest result = _backupRestoreDbService.GetSettings();

        return Ok(result);
    }

    /// <summary>
    /// Sets backup folder
    /// </summary>
    /// <param name="path">Path to new backup folder</param>
    /// <returns>Returns status code</returns>
    [HttpPost]
    [Route("config/backup-path")]
    [Produces(typeof(OkResult))]
    [Versions("v3.1")]
    public async Task<IActionResult> SetBackupFolder([FromBody] SetBackupModel path)
    {
        // Short-circuiting means FolderPath is never read when the body is null. Format validation
        // runs before any disk access.
        if (path is null || !SetBackupModel.IsValidPath(path.FolderPath))
        {
            return BadRequest("LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_INVALID_PATH");
        }

        // This check runs before the service call, so an existing folder that already contains
        // files is rejected without the configuration changing.
        if (!IsFolderValid(path.FolderPath))
        {
            return BadRequest("LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_IS_NOT_EMPTY");
        }

        try
        {
            _backupRestoreDbService.SetBackupFolder(path.FolderPath);

            return Ok();
        }
        catch (DirectoryNotFoundException ex)
        {
            _logger.LogError($"SetBackupFolder({path.FolderPath}) failed. DirectoryNotFoundException: {ex}");
            return BadRequest("LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_NOT_FOUND");
        }
        catch (UnauthorizedAccessException ex)
        {
            _logger.LogError($"SetBackupFolder({path.FolderPath}) failed. UnauthorizedAccessException: {ex}");
            return StatusCode(StatusCodes.Status403Forbidden, "LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_ACCESS_DENIED");
        }
        catch (Exception ex)
        {
            _logger.LogError($"SetBackupFolder({path.FolderPath}) failed. Exception: {ex}");
            return BadRequest("LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_INVALID_PATH");
        }
    }

    /// <summary>
    /// Gets backup folder path
    /// </summary>
    /// <returns>Returns backup folder path</returns>
    [HttpGet]
    [Route("config/backup-path")]
    [Produces(typeof(string))]
    [Versions("v1.2")]
    public async Task<IActionResult> GetBackupFolder()
    {
        string currentPath = null;

        try
        {
            // Only the BackupPath of the returned configuration is sent. Any of the handled
            // exceptions come from the service while it obtains that configuration.
            BackupConfiguration backupConfiguration = _backupRestoreDbService.GetBackupConfiguration();

            return Ok(backupConfiguration.BackupPath);
        }
        catch (DirectoryNotFoundException ex)
        {
            _logger.LogError($"GetBackupFolder({currentPath}) failed. DirectoryNotFoundException: {ex}");
            return NotFound("LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_NOT_FOUND");
        }
        catch (ArgumentException ex)
        {
            _logger.LogError($"GetBackupFolder({currentPath}) failed. ArgumentException: {ex}");
            return NotFound("LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_INVALID_PATH");
        }
        catch (UnauthorizedAccessException ex)
        {
            _logger.LogError($"GetBackupFolder({currentPath}) failed. UnauthorizedAccessException: {ex}");
            return StatusCode(StatusCodes.Status403Forbidden, "LBL_BACKUP_RESTORE_FEATURE_BACKUP_FOLDER_ACCESS_DENIED");
        }
    }

    /// <summary>
    /// Gets restore operation result
    /// </summary>
    /// <returns>gets restore operation result</returns>
    [HttpGet]
    [AllowAnonymous]
    [Route("task/restore/result")]
    [Produces(typeof(RestoreOperationResult))]
    [Versions("v1.2")]
    public async Task<IActionResult> GetRestoreOperationResult()
    {
        // AllowAnonymous lifts the class-level Authorize requirement for this action. A missing
        // result is reported as FileNotFoundException and mapped to a 404.
        try
        {
            RestoreOperationResult result = _backupRestoreDbService.GetRestoreOperationResult();

            return Ok(result);
        }
        catch (FileNotFoundException ex)
        {
            _logger.LogError($"ChecksRestoreOperationResult() failed. FileNotFoundException: {ex}");
            // Unlike the other actions, this 404 body is a plain English sentence rather than a
            // label key.
            return NotFound("There is no restore operation");
        }
    }

    /// <summary>
    /// Returns is feature supported
    /// </summary>
    /// <returns>is feature supported</returns>
    [HttpGet]
    [Route("is-supported")]
    [Produces(typeof(bool))]
    [Versions("v1.2")]
    public async Task<IActionResult> IsSupported()
    {
        // The service's task is awaited, and its boolean becomes the response body.
        return Ok(await _backupRestoreDbService.IsSupported());
    }

    /// <summary>
    /// True when the folder does not exist or has no files directly inside it. A missing path is
    /// true, a folder holding only a subfolder is true (GetFiles lists top-level files only), and a
    /// folder holding one file is false.
    /// </summary>
    public static bool IsFolderValid(string path) => !Directory.Exists(path) || Directory.GetFiles(path).Length == 0;
}
