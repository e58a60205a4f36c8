/*
 * Exposes REST endpoints for the audit log, restricted to account administrators, and reacts to
 * application events. Settings reads and writes go through IAuditLogService. Outside the AZURE
 * feature set, a successful write is also saved as JSON under a conf folder beside the assembly
 * directory, and shortening the storage period calls DeleteOldLogs at once. Downloads fetch the
 * logs, group them by year and month, choose a culture from Accept-Language and return the zip
 * built by the service, recording the outcome through IAuditLogManager.
 */
namespace VELRITIX.Service.AuditLog.Controllers
{
    using VELRITIX.Service.AuditLog.Services.Abstract;
    using VELRITIX.Service.DataCleaner.Service.Abstract;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.Extensions.Logging;
    using Newtonsoft.Json;
    using OBROVIK.DataAccess.Data.Abstract;
    using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
    using OBROVIK.Utility.AuditLogCore.Model;
    using OBROVIK.Utility.Common.Authentication;
    using OBROVIK.Utility.Common.Email.Abstract;
    using OBROVIK.Utility.Common.Filters;
    using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
    using OBROVIK.Utility.DomainModel.AuditLog;
    using OBROVIK.Utility.DomainModel.Email;
    using OBROVIK.Utility.DomainModel.Event;
    using OBROVIK.Utility.DomainModel.FeatureSupport;
    using OBROVIK.Utility.DomainModel.SystemConfiguration;
    using OBROVIK.Utility.DomainModel.Users;
    using OBROVIK.Utility.DomainModel.Users.Enums;
    using OBROVIK.Utility.EventBase.Controllers;
    using OBROVIK.Utility.FeatureSupport;
    using OBROVIK.Utility.Ioc;
    using OBROVIK.Utility.Resources;
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Controller to handle Audit Log requests.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(AuditLogServiceDescriptor))]
    [RoleAuthorization(UserRoles.AccountAdministrator)]
    [UnhandledExceptionFilter(typeof(AuditLogController))]
    public class AuditLogController : EventDependendController<AuditLogController>
    {
        /// <summary>
        /// Audit Log Service instance
        /// </summary>
        private IAuditLogService auditLogService;

        /// <summary>
        /// Logger instance <see cref="ILogger{AuditLogController}" />
        /// </summary>
        private ILogger<AuditLogController> logger;

        /// <summary>
        /// Audit log manager instance
        /// </summary>
        private IAuditLogManager auditLogManager;

        /// <summary>
        /// Lazily resolved data cleaner instance.
        /// </summary>
        protected IDataCleanerService dataCleanerService => _dataCleanerService.Value;
        /// <summary>
        /// Only ImmediateCleanUpDeprecated reads the Value, and it does so inside its try block, so
        /// a failed lookup there becomes a false result rather than an error response.
        /// </summary>
        private readonly Lazy<IDataCleanerService> _dataCleanerService = IoC.Instance().GetLazy<IDataCleanerService>();

        /// <summary>
        /// Initializes a new instance of the <see cref="AuditLogController"/> class.
        /// </summary>
        /// <param name="logger">Logger<see cref="ILogger{AuditLogController}"/></param>
        /// <param name="service">Audit Log Service <see cref="IAuditLogService"/></param>
        /// <param name="auditLogManager">Audit log manager <see cref="IAuditLogManager"/></param>
        public AuditLogController(ILogger<AuditLogController> logger, IAuditLogService service, IAuditLogManager auditLogManager) : base(logger)
        {
            // The logger and service are required; auditLogManager is stored without a check and
            // is first used by DownloadLogs.
            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }

            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }

            this.logger = logger;
            this.auditLogService = service;
            this.auditLogManager = auditLogManager;
        }

        /// <summary>
        /// REST api - sends the daily audit log report
        /// </summary>
        /// <returns> <see cref="IActionResult"/> <see cref="OkResult"/></returns>
        [HttpGet]
        [Route("test")]
        public IActionResult TEST()
        {
            // Runs the report synchronously on request; nothing here catches its exceptions, and
            // success returns 200 with no body.
            this.auditLogService.SendDailyReport();
            return this.Ok();
        }

        /// <summary>
        /// Handles Rest api - Gets config details
        /// </summary>
        [HttpGet]
        [Route("settings")]
        [Versions("v1.0")]
        [Produces(typeof(AuditLogSettings))]
        public IActionResult GetAuditLogSettings()
        {
            this.logger.LogDebug("GetAuditLogSettings(): Getting Audit Log Settings");
            var result = this.auditLogService.GetAuditLogSettings();
            return new OkObjectResult(result);
        }

        /// <summary>
        /// Handles Rest api - Updates Audit config details
        /// </summary>
        [HttpPut]
        [Route("settings")]
        [Versions("v1.0")]
        [Produces(typeof(bool))]
        public IActionResult UpdateAuditLogSettings([FromBody] AuditLogSettings newSettings)
        {
            try
            {
                // The login is read first because DeleteOldLogs below receives it as the acting
                // user.
                var userLogin = RequestUserService.GetUserLogin(this.HttpContext.User);
                this.logger.LogDebug("UpdateAuditLogSettings(): Setting Audit Log Settings");
                // The stored settings are read before the update so both the no-change check and
                // the shorter-period check compare against the old values.
                AuditLogSettings existingSettings = this.auditLogService.GetAuditLogSettings();
                
                // Validating settings (none are stored before the first save)
                if (existingSettings != null && existingSettings.Equals(newSettings))
                {
                    this.logger.LogDebug("UpdateAuditLogSettings(): No settings were changed");
                    // When the settings are unchanged, nothing is saved, written to file or
                    // deleted.
                    return new OkResult();
                }

                // A false result gives 500; an exception goes to the catch block instead.
                bool settingsUpdateResult = this.auditLogService.UpdateAuditLogSettings(newSettings);
                if (!settingsUpdateResult)
                {
                    this.logger.LogError("UpdateAuditLogSettings(): Audit Log Settings update failed");
                    return this.StatusCode(StatusCodes.Status500InternalServerError);
                }

                // The conf file and the immediate deletion apply only outside the AZURE feature
                // set; in AZURE a shorter period is saved but no logs are deleted here.
                if (IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet != FeatureSet.AZURE && settingsUpdateResult)
                {
                    // The path resolves to <parent of assembly directory>/conf/AuditLog/audit_log_error.json.
                    // For example, an assembly in /app/bin gives /app/conf/AuditLog.
                    var logFilePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(AssemblyDirectory.ToString(), "..", "conf", "AuditLog"));
                    var logFileName = System.IO.Path.Combine(logFilePath, "audit_log_error.json");
                    // CreateDirectory does nothing when the folder already exists, and
                    // WriteAllText replaces any earlier file, so the file holds only the most
                    // recently saved settings.
                    System.IO.Directory.CreateDirectory(logFilePath);
                    System.IO.File.WriteAllText(logFileName, JsonConvert.SerializeObject(newSettings));
                    // Only a new value lower than the stored one triggers deletion; an equal or
                    // higher value, or no stored settings at all, deletes nothing here.
                    if (existingSettings != null && newSettings.StoragePeriod < existingSettings.StoragePeriod)
                    {
                        this.logger.LogDebug("UpdateAuditLogSettings(): Shorter duration period was set, deleting expired logs according to new setting.");
                        // This runs after the settings were saved and the file written, so an
                        // exception here still leaves the new settings in place while the request
                        // goes to the catch block.
                        auditLogService.DeleteOldLogs(newSettings.ExportLogBeforeCleanUp, newSettings.StoragePeriod, userLogin);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged before the branch decides between e-mailing
                // administrators and returning 500.
                this.logger.LogError(ex, "UpdateAuditLogSettings(): Failed to update Audit Log Settings");
                // Administrators are only e-mailed when the inner exception message matches this
                // exact text. Any other failure returns an error status.
                if (ex.InnerException?.Message == "Unable to write the file using FileStorage." && IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet != FeatureSet.AZURE)
                {
                    var userDataAccess = IoC.Instance().Get<IUsersDataAccess>();
                    var emailSender = IoC.Instance().Get<IEmailSender>();
                    IResourceManager resourceManager = IoC.Instance().Get<IResourceManager>();
                    // All users are loaded and filtered in memory to account administrators; if
                    // there are none, Send is called with an empty recipient array.
                    var accountAdmins = userDataAccess.Get().Where(user => user.Role == UserRoles.AccountAdministrator).Select(user => user.EmailAddress).ToArray();
                    // After this send the method falls through to the final 200; an exception
                    // thrown by Send itself is not caught here.
                    emailSender.Send(new EmailModel()
                    {
                        IsBodyHtml = false,
                        SendToAddresses = accountAdmins,
                        Subject = resourceManager.GetString(StringKey.VelritixFileStorageWriteFailSubjectEmail),
                        Body = resourceManager.GetString(StringKey.VelritixFileStorageWriteFailBodyEmail)
                    },
                    null);
                }
                else
                {
                    return this.StatusCode(StatusCodes.Status500InternalServerError);
                }
            }

            // This returns 200 when the update succeeded, changed nothing, or the file storage
            // write failed and administrators were e-mailed.
            return new OkResult();
        }

        /// <summary>
        /// Event handler, gets triggered on receipt of Async notify Event request
        /// </summary>
        /// <param name="applicationEvent">Event <see cref="ApplicationEvent"/>that triggered</param>
        protected override void HandleNotifyEventRequest(ApplicationEvent applicationEvent)
        {
            this.logger.LogDebug("AuditLogController.HandleNotifyEventRequest received application event " + applicationEvent.EventType.ToString());
            try
            {
                // Refreshing the cached administrator e-mails is the only handled event, matching
                // the single event the activator registers for.
                switch (applicationEvent.EventType)
                {
                    case ApplicationEventType.UpdateAdministratorInfo:
                        this.auditLogService.CacheAdminEmails();
                        break;
                    default:
                        this.logger.LogDebug("AuditLogController.HandleNotifyEventRequest event " + applicationEvent.EventType.ToString() + " is not supported");
                        // The catch just below takes this exception, so an unsupported event only
                        // produces debug log lines and nothing is thrown to the caller.
                        throw new ArgumentException("Event type unsupported");
                }
            }
            catch (Exception exp)
            {
                // Failures from CacheAdminEmails are swallowed the same way and logged at debug
                // level only.
                this.logger.LogDebug("AuditLogController.HandleNotifyEventRequest event " + applicationEvent.EventType.ToString() + " threw exception " + exp.Message.ToString());
            }
        }

        /// <summary>
        /// REST api - handles request for downloading logs
        /// </summary>
        /// <returns> <see cref="IActionResult"/></returns>
        [HttpGet]
        [Route("download")]
        [Produces(typeof(FileStreamResult))]
        [Versions("v0.9")]
        [IgnoreAntiforgeryToken]
        public IActionResult DownloadLogs()
        {
            this.logger.LogDebug("DownloadLogs(): downloading audit logs");
            // The login is captured once so each of the three exits records the download event
            // against the same user.
            var userLogin = RequestUserService.GetUserLogin(this.HttpContext.User);
            // A zero TimeSpan is passed and the delete flag keeps its default false, so this read
            // does not ask the service to delete anything.
            var logs = this.auditLogService.GetAuditLogs(new TimeSpan());
            // Validation Check
            if (logs == null)
            {
                this.logger.LogWarning("DownloadLogs(): error while retrieving audit log");
                this.auditLogManager.WriteEvent(userLogin, AuditEventType.LogDownload, AuditOutcome.Failure);
                return new BadRequestResult();
            }
            // An empty result still counts as a successful download in the audit trail and returns
            // 204 without a file.
            if (logs.Count() == 0)
            {
                this.logger.LogWarning("DownloadLogs(): No Audit log records found");
                this.auditLogManager.WriteEvent(userLogin, AuditEventType.LogDownload, AuditOutcome.Success);
                return new NoContentResult();
            }

            // Grouping logs by year and month
            var results = logs.GroupBy(model => string.Format("{0}{1}", model.timeStamp.Year, model.timeStamp.Month)).ToDictionary(group => group.Key, group => group.ToList());

            string language = string.Empty;
            try
            {
                // For a header of "fr-CH, fr;q=0.9" the first entry is "fr-CH"; with no header the
                // text is empty, Split yields one empty entry, and the current culture is used.
                language = Request.Headers["Accept-Language"].ToString().Split(',').FirstOrDefault();
            }
            catch
            {
                // Fall back to the default culture
            }
            System.Globalization.CultureInfo responseCulture = null;
            if (string.IsNullOrEmpty(language))
            {
                responseCulture = System.Globalization.CultureInfo.CurrentCulture;
            }
            else
            {
                // Only plain culture names are supported, not RFC ranges
                try
                {
                    // A first entry carrying a quality value, such as "en;q=0.8", or an unknown
                    // name makes the constructor throw, which falls back to the current culture.
                    responseCulture = new System.Globalization.CultureInfo(language);
                }
                catch (Exception)
                {
                    responseCulture = System.Globalization.CultureInfo.CurrentCulture;
                }
            }
            // Group keys are the year followed by the unpadded month, so months 3 and 11 of the
            // same year give keys ending in 3 and 11.
            var zipContainer = this.auditLogService.ConstructAuditLogsZipPackage(results, responseCulture);
            // Clear runs before the headers are set because it resets the status code and headers
            // and would otherwise remove them; it throws if the response has already started.
            this.Response.Clear();
            this.Response.Headers["Set-Cookie"] = "filedownload=true; path=/";
            this.Response.Headers["Content-Disposition"] = string.Format("attachment; filename={0}", "AuditLogs.zip");
            // The success event is written before the stream is sent, so it is recorded even if
            // sending the file later fails.
            this.auditLogManager.WriteEvent(userLogin, AuditEventType.LogDownload, AuditOutcome.Success);
            // FileStreamResult writes the service's MemoryStream to the body and disposes it
            // afterwards.
            return new FileStreamResult(zipContainer, "application/zip") { FileDownloadName = "AuditLogs.zip" };
        }

        /// <summary>
        /// Gets the directory of the executing assembly.
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a percent-encoded URI; unescaping turns sequences like %20 back into
                // spaces and GetDirectoryName drops the file name, so a code base path of
                // /app/bin/X.dll gives /app/bin.
                UriBuilder uri = new UriBuilder(typeof(AuditLogController).GetTypeInfo().Assembly.CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
        }

        /// <summary>
        /// REST api - handles request for immediately clearing audit logs
        /// [Deprecated] delegates to the data cleaner service.
        /// </summary>
        /// <returns> <see cref="IActionResult"/></returns>
        [HttpPost]
        [Route("cleanup")]
        [Versions("v2.1")]
        [Produces(typeof(bool))]
        [Obsolete]
        public IActionResult ImmediateCleanUpDeprecated([FromBody] LogStoragePeriod cleanUpPeriod)
        {
            // The response is always 200 with a bool: true unless resolving the data cleaner or
            // CleanData throws, and then the exception message is logged only at debug level.
            bool result = true;
            this.logger.LogDebug($"ImmediateCleanUp(): Immediately cleaning up Log Storage with a period of {cleanUpPeriod}");
            try
            {
                dataCleanerService.CleanData(cleanUpPeriod);
            }
            catch (Exception exp)
            {
                result = false;
                this.logger.LogDebug("ImmediateCleanUp(): threw exception " + exp.Message.ToString());
            }

            return new OkObjectResult(result);
        }
    }
}
