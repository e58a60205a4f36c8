/*
 * Reads and stores audit log settings, and storing also reschedules the audit job. Retention
 * clean-up reads logs older than a storage period and either deletes them in the same call or
 * packs them per calendar month into a zip of CSV files, stores the zip and only then deletes
 * them. The service also emails the previous day's logs as one CSV to the cached administrator
 * addresses and writes the cached email settings to an XML file. Every CSV comes from
 * CreateStreamForSingleMonth, which writes localized headers and translated event and outcome
 * names as UTF-8 with a byte order mark.
 */
using System;
using System.IO;
using System.Linq;
using OBROVIK.Utility.DomainModel.Statistics.Enums;
using OBROVIK.DataAccess.Data.AuditLog.Models;
using System.Collections.Generic;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Resources;
using System.Globalization;
using OBROVIK.Utility.Common.Compression;
using OBROVIK.Utility.Common.Compression.Abstract;
using OBROVIK.Utility.DomainModel.AuditLog;
using OBROVIK.Utility.FileStorage;
using System.Text;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.AuditLogCore;
using OBROVIK.Utility.AuditLogCore.Abstract;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.FileStorage.Models;
using VELRITIX.Service.AuditLog.Scheduler.Abstract;
using VELRITIX.Service.AuditLog.Services.Abstract;
using OBROVIK.Utility.DomainModel.ExcelReport;
using OBROVIK.Utility.DomainModel.ReportScheduler;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.DomainModel.Utils;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources.Util;
using System.Reflection;
using System.Xml.Serialization;

namespace VELRITIX.Service.AuditLog.Services
{
	public class AuditLogService : IAuditLogService
	{
		#region Private fields

		private ILogger<IAuditLogService> _logger;
		private IAuditLogDataAccess _auditLogDataAccess;
        private IResourceManager _resourceManager;
	    private IAuditLogManager _auditLogManager;
	    private IAuditLogScheduler _auditLogScheduler;
        private IFileStorage _fileStorage;
        private IAuditEmailSender _sender;
        #endregion

		/// <summary>
		/// Fixed day counts per storage period, so a month is 30 days and a year 365; a period not
		/// in this map makes DeleteOldLogs throw KeyNotFoundException.
		/// </summary>
		private static Dictionary<LogStoragePeriod, TimeSpan> _logStoragePeriodMapper =
			new Dictionary<LogStoragePeriod, TimeSpan>()
			{
				{
					LogStoragePeriod.Month, new TimeSpan(30, 0, 0, 0)
				},
				{
					LogStoragePeriod.Week, new TimeSpan(7, 0, 0, 0)
				},
				{
					LogStoragePeriod.SixMonths, new TimeSpan(180, 0, 0, 0)
				},
				{
					LogStoragePeriod.Quarter, new TimeSpan(90, 0, 0, 0)
				},
				{
					LogStoragePeriod.Year, new TimeSpan(365, 0, 0, 0)
				},
				{
					LogStoragePeriod.TwoMonths, new TimeSpan(60, 0, 0, 0)
				}
			};

		#region Constructor 

		/// <summary>
		/// Only the logger, the data access and the resource manager are checked for null; the
		/// other dependencies are stored as given.
		/// </summary>
		public AuditLogService(ILogger<IAuditLogService> logger, IAuditLogDataAccess auditLogDataAccess,
            IResourceManager resourceManager, IAuditLogManager auditLogManager, IAuditLogScheduler auditLogScheduler, IFileStorage fileStorage,  IAuditEmailSender sender)
		{
			if (logger == null)
			{
				throw new ArgumentNullException("logger");
			}

			if (auditLogDataAccess == null)
			{
				throw new ArgumentNullException("auditLogDataAccess");
			}

		    if (resourceManager == null)
		    {
		        throw new ArgumentNullException("resourceManager");
		    }

			this._logger = logger;
			this._auditLogDataAccess = auditLogDataAccess;
		    this._resourceManager = resourceManager;
		    this._auditLogManager = auditLogManager;
		    this._auditLogScheduler = auditLogScheduler;
            this._fileStorage = fileStorage;
            _sender = sender;
		}


		#endregion

		public bool UpdateAuditLogSettings(AuditLogSettings newSettings)
		{
		    this._logger.LogDebug($"UpdateAuditLogSettings(): Updating new audit log settings " +
		                  $"exportFlag = {newSettings.ExportLogBeforeCleanUp}, " +
		                  $"storagePeriod = {newSettings.StoragePeriod}");

            bool result = _auditLogDataAccess.UpdateAuditLogSettings(newSettings);

		    // The existing audit job is removed and a new one is scheduled from newSettings,
		    // whatever the database update returned.
		    _auditLogScheduler.RemoveAuditJob();
		    _auditLogScheduler.ScheduleAuditJob(newSettings);

            return result;
		}

		public AuditLogSettings GetAuditLogSettings()
		{
            this._logger.LogDebug("GetAuditLogSettings(): retrieving audit logs settings from database");

            var result = _auditLogDataAccess.GetAuditSettings();

            return result;
		}

		public IEnumerable<string> DownloadLogs()
		{
            return null;
		}

		/// <summary>
		/// Reads entries older than the cutoff utcNow minus timeSpan and, when delete is true,
		/// deletes them with that same cutoff. Any exception, including one from the delete after a
		/// successful read, is logged and makes the result null.
		/// </summary>
		public List<AuditLogInfo> GetAuditLogs(TimeSpan timeSpan, bool delete = false)
		{
            _logger.LogDebug("GetAuditLogs(): retrieving audit logs from database");
		    var utcNow = DateTime.UtcNow;
            var beforeDate = utcNow - timeSpan;
		    List<AuditLogInfo> auditLogs = null;
            try
            {
                
                auditLogs = this._auditLogDataAccess.GetAuditLogs(beforeDate);

                if (delete)
                {
                    this._auditLogDataAccess.DeleteAuditLogs(beforeDate);
                }
                
                
            }
            catch (Exception e)
            {
                this._logger.LogError(e, "GetAuditLogs(): failed to retrieve logs");
                auditLogs = null;
            }

		    return auditLogs;
        }

		public void DeleteOldLogs(bool export, LogStoragePeriod expirationPeriod, string user)
		{
		    // The session is disposed at the end of the using block, including on the early
		    // returns.
		    using (var auditLogSession = this._auditLogManager.CreateAuditLogSession(user))
		    {
                // Without export, removes expired entries as part of the read. With export, they
                // are deleted only after the archive is stored.
                DateTime cutoff = DateTime.UtcNow - _logStoragePeriodMapper[expirationPeriod];
                // cutoff comes from a clock reading taken just before the one in GetAuditLogs, so
                // the later DeleteAuditLogs(cutoff) targets the same expired range, give or take
                // that small time difference.
                List<AuditLogInfo> auditLogs = this.GetAuditLogs(_logStoragePeriodMapper[expirationPeriod], delete: !export);
                // A failed read returns null and is handled like an empty result: nothing is
                // archived and no audit event is written.
                if (auditLogs == null || auditLogs.Count <= 0)
                {
                    this._logger.LogDebug("DeleteOldLogs(): No expired logs were deleted");
                    return;
                }
                this._logger.LogDebug($"DeleteOldLogs(): Found {auditLogs.Count} old logs to be removed");

                // Without export the clean-up is recorded here; with export it is recorded after
                // the archive is stored and the entries are deleted.
                if(export == false)
                {
                    auditLogSession.Write(AuditEventType.AuditLogsCleanedUp, AuditOutcome.Success);
                    return;
                }
                
                this._logger.LogDebug($"DeleteOldLogs(): Archiving {auditLogs.Count} old logs");
                CultureInfo culture = CultureInfo.CurrentCulture;
                // Keys join the year and the month without padding, so January 2024 gives "20241"
                // and November 2024 gives "202411".
                List<KeyValuePair<string, List<AuditLogInfo>>> resultKeyValuePair =
                    auditLogs.GroupBy(x => $"{x.timeStamp.Year}{x.timeStamp.Month}")
                                       .ToDictionary(x => x.Key, x => x.ToList()).ToList();

                MemoryStream auditLogsZipPackage = this.ConstructAuditLogsZipPackage(resultKeyValuePair.ToDictionary(x => x.Key, x=> x.Value), culture);

                // .Result blocks until the zip is stored. If storing throws, the exception leaves
                // this method before DeleteAuditLogs, so the entries stay in the database and no
                // audit event is written.
                _ =this._fileStorage.StoreFile(new FileDescriptor
                {
                    FileStream = auditLogsZipPackage,
                    FileType = FileType.Zip,
                    FriendlyFileName = String.Format("AuditLogArchive.zip")
                }).Result;
                this._auditLogDataAccess.DeleteAuditLogs(cutoff);
                auditLogSession.Write(AuditEventType.AuditLogsCleanedUp, AuditOutcome.Success);
                auditLogSession.Write(AuditEventType.AuditLogsArchived, AuditOutcome.Success);

            }
		}

	    /// <summary>
	    /// Writes one CSV entry per group into a zip built in a new MemoryStream, skipping groups
	    /// with no entries, and hands the caller the stream rewound to its start.
	    /// </summary>
	    public MemoryStream ConstructAuditLogsZipPackage(Dictionary<string, List<AuditLogInfo>> results,
		    CultureInfo culture)
	    {
		    MemoryStream outputStream = new MemoryStream();

		    using (IZipWriter zipWriter =
			    new FrameworkZipService().CreateZipWriter(outputStream))
		    {
			    foreach (var kvp in results)
			    {
				    var eventTypeGroupingStream = kvp.Value;
				    if (eventTypeGroupingStream.Count > 0)
				    {
					    Stream innerStream = this.CreateStreamForSingleMonth(eventTypeGroupingStream, culture);
					    
					    // Inserting a dash after the year turns key "20241" into
					    // "AuditLog-2024-1.csv" and "202411" into "AuditLog-2024-11.csv".
					    var filePath = $"AuditLog-{kvp.Key.Insert(4, "-")}.csv";
					    
					    zipWriter.Add(filePath, innerStream);
					    innerStream.Dispose();
				    }
			    }
		    }
		    outputStream.Position = 0;
		    return outputStream;
	    }

        /// <summary>
        /// Writes the cached email settings as XML to CachedEmailSettings.xml, replacing any
        /// earlier file. The file goes in conf/AuditLog one level above the assembly directory,
        /// such as /opt/svc/conf/AuditLog when the assembly is in /opt/svc/bin. Nothing is written
        /// when no settings are returned.
        /// </summary>
        public void CacheAdminEmails()
	    {
            EmailSettings emailSettings = this._auditLogDataAccess.GetCachedEmailSettings();

            if (emailSettings != null)
            {
                var xmlSerializer = new XmlSerializer(typeof(EmailSettings));
                var folder = Path.GetFullPath(Path.Combine(AssemblyDirectory.ToString(), "..", "conf", "AuditLog"));
                Directory.CreateDirectory(folder);
                using (var writer = File.Create(Path.Combine(folder, "CachedEmailSettings.xml")))
                {
                    xmlSerializer.Serialize(writer, emailSettings);
                }
            }
        }

	    /// <summary>
	    /// Covers yesterday from midnight to today's midnight in local time, so a run at 1:00 AM on
	    /// 5 March reads 4 March 00:00 up to 5 March 00:00. Nothing is sent when there are no logs
	    /// or no cached administrator addresses.
	    /// </summary>
	    public void SendDailyReport()
	    {
            this._logger.LogDebug("SendDailyReport(): Send daily report");
            CultureInfo culture = CultureInfo.CurrentCulture;

            DateTime endTime = DateTime.Today;
            DateTime startTime = endTime.AddDays(-1);

            List<AuditLogInfo> auditLogs = this._auditLogDataAccess.GetAuditLogs(startTime, endTime);

            if (auditLogs == null || auditLogs.Count() == 0)
            {
                this._logger.LogDebug("SendDailyReport(): no audit log found.");
                return;
            }
            Stream stream = this.CreateStreamForSingleMonth(auditLogs, culture);

            EmailSettings emailSettings = this._auditLogDataAccess.GetCachedEmailSettings();

            // The null-conditional chain covers missing settings, missing cached settings and a
            // missing address list in one check.
            if (emailSettings?.CachedEmailSettings?.AdminEmailAddress == null)
            {
                this._logger.LogDebug("SendDailyReport(): no email settings found.");
                return;
            }

            this._logger.LogDebug($"Found list of admins {emailSettings.CachedEmailSettings.AdminEmailAddress}");

            _sender.Send(stream, AuditEmailType.DailyReport,emailSettings.CachedEmailSettings.AdminEmailAddress.ToArray());

            this._logger.LogDebug("SendDailyReport(): Send daily report finished");
        }

	    /// <summary>
	    /// Builds a comma-separated table with a header of five localized column names and one row
	    /// per entry, each line ending in CRLF. Every row field is wrapped in double quotes, and
	    /// quotes inside the user name and description are doubled, so He said "hi" is written as
	    /// "He said ""hi""".
	    /// </summary>
	    private Stream CreateStreamForSingleMonth(List<AuditLogInfo> eventTypeGroupingStream, CultureInfo culture)
	    {
		    var outputStream = new StringBuilder();

		    // datePart is the culture name, such as "en-US", which is passed to
		    // DateTimeUtil.GetDateFormat for the timestamp column.
		    var datePart = culture.ToString();
		    outputStream.Append($"{this._resourceManager.GetString(StringKey.Message_TimeStamp, culture)}");
		    outputStream.Append($",{this._resourceManager.GetString(StringKey.Message_Event, culture)}");
		    outputStream.Append($",{this._resourceManager.GetString(StringKey.Message_Outcome, culture)}");
		    outputStream.Append($",{this._resourceManager.GetString(StringKey.Message_User, culture)}");
		    outputStream.Append($",{this._resourceManager.GetString(StringKey.Message_Description, culture)}");
		    outputStream.Append("\r\n");

		    foreach (var innerKeyValuePair in eventTypeGroupingStream)
		    {

			    // Timestamps are shown in the server's local time; ToLocalTime treats a value of
			    // unspecified kind as UTC.
			    outputStream.Append($"\"{Convert.ToString(innerKeyValuePair.timeStamp.ToLocalTime().ToString(DateTimeUtil.GetDateFormat(datePart)))}\",");

			    outputStream.Append($"\"{this.GetValueFromTranslation(innerKeyValuePair.eventType, culture)}\",");

			    outputStream.Append($"\"{this.GetValueFromTranslation(innerKeyValuePair.outcome, culture)}\",");

			    outputStream.Append($"\"{Convert.ToString(innerKeyValuePair.userName)?.Replace("\"", "\"\"")}\",");
			    outputStream.Append($"\"{Convert.ToString(innerKeyValuePair.description)?.Replace("\"", "\"\"")}\"");
			    outputStream.Append("\r\n");
		    }
		    var bytes = Encoding.UTF8.GetBytes(outputStream.ToString());
		    bytes = Encoding.UTF8.GetPreamble().Concat(bytes).ToArray();
		    return new MemoryStream(bytes);
	    }
        /// <summary>
        /// Translates an event by looking up the StringKey member with the same name and returning
        /// its localized text. If no key has that name, or the lookup fails, it falls back to the
        /// event's name.
        /// </summary>
        private string GetValueFromTranslation(EventType eventType, CultureInfo culture)
        {
            var param = eventType.ToString();
            // An event stored by a number that has no name is shown as that number, not as the
            // string key of the same number.
            if (!Enum.IsDefined(typeof(EventType), eventType))
            {
                return param;
            }

            try
            {
                var key = (StringKey)Enum.Parse(typeof(StringKey), param);
                var result = this._resourceManager.GetString(key, culture);

                return result;
            }
            catch
            {
                return param;
            }
            
        }

        /// <summary>
        /// Uses the same name-based lookup as the EventType overload, falling back to the outcome's
        /// name when no StringKey matches or the lookup fails.
        /// </summary>
        private string GetValueFromTranslation(Outcome outcome, CultureInfo culture)
        {
            var param = outcome.ToString();
            try
            {
                var key = (StringKey)Enum.Parse(typeof(StringKey), param);
                var result = this._resourceManager.GetString(key, culture);

                return result;
            }
            catch
            {
                return param;
            }
        }

        /// <summary>
        /// CodeBase is a URI, so its path is unescaped, turning %20 back into a space, before the
        /// file name is stripped to leave the assembly's folder.
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                var uriBuilder = new UriBuilder(typeof(AuditLogService).GetTypeInfo().Assembly.CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(uriBuilder.Path));
            }
        }
	}
}
