/*
 * Turns device views, chosen devices and report templates into downloadable files. The export
 * paths fetch device rows under mapped column names, convert them with cdmExportUtil, let a
 * format-specific worker write the content, then zip it into file storage and return the stored
 * file's identifier in an operation result. Report generation resolves a template's targets and
 * date range, has a generator build the bytes, stores them the same way, records a report entry,
 * mails the file to any recipients and sets the template's latest status. The export, report and
 * email methods wrap their work in handlers that log exceptions and return an error status.
 */
using System.Globalization;
using System.IO;
using System.Text;
using VELRITIX.AccessDevice.AccountController;
using VELRITIX.Analytics.Reporting.Parameters;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.JobAccounting;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.JobAccounting.Values;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates.Exceptions;
using VELRITIX.Utility.DomainModel.Reports.Templates.PdfTemplate;
using VELRITIX.Utility.DomainModel.Reports.ViewModels;
using VELRITIX.Worker.Export.Helpers.ClassUtil;
using VELRITIX.Worker.Export.Helpers.ExportWorkers;
using VELRITIX.Worker.Export.Helpers.Reports.Generator;
using VELRITIX.Worker.Export.Helpers.ReportUtil;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Compression;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Email;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;
using OBROVIK.Utility.Resources.Enums;
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.Export.Services;

/// <summary>
/// ExportService class.
/// </summary>
public sealed class ExportService : WorkerServiceExtension, IExportService
{
    /// <summary>
    /// Names of the export files and of the zip wrappers they are stored in; the format's extension
    /// is appended to the inner name, so a view export is an entry named download-group plus that
    /// extension inside download-group.zip.
    /// </summary>
    private const string DownloadGroupName = "download-group";
    private const string DownloadGroupNameZip = $"{DownloadGroupName}.zip";

    private const string ExportDevicesName = "export-devices";
    private const string ExportDevicesNameZip = $"{ExportDevicesName}.zip";
    /// <summary>
    /// Deleted-device exports have no zip name of their own; their entry is wrapped in
    /// download-group.zip like other view exports.
    /// </summary>
    private const string ExportDeletedDevicesName = "export-deleted-devices";

    private readonly IDeviceDataAccess _deviceDataAccess;
    private readonly IReportsDataAccess _reportDataAccess;
    private readonly IUsersDataAccess _usersDataAccess;
    private readonly IViewDataAccess _viewDataAccess;
    private readonly IJobAccountingDataAccess _jobAccountingDataAccess;
    private readonly IResourceManager _resourceManager;
    private readonly IFileStorage _fileStorage;
    private readonly ILogger<ExportService> _log;

    /// <summary>
    /// Resolved once from the container when the type is first initialized and shared by all
    /// instances; every view lookup here passes it, so views are read under the same feature state.
    /// </summary>
    private static readonly FeatureSet FeatureSet = IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet;

    /// <summary>
    /// The mail sender and localizer are resolved from the container only on first use, so exports
    /// that never send mail never resolve them.
    /// </summary>
    private readonly Lazy<IEmailSender> _emailSender = IoC.Instance().GetLazy<IEmailSender>();
    private readonly Lazy<ILocalizer> _localizer = IoC.Instance().GetLazy<ILocalizer>();

    /// <summary>
    /// Initializes a new instance of the <see cref="ExportService"/> class.
    /// </summary>
    /// <param name="deviceDataAccess">The IDeviceDataAccess.</param>
    public ExportService(
        IDeviceDataAccess deviceDataAccess, 
        IReportsDataAccess reportDataAccess, 
        IUsersDataAccess usersDataAccess, 
        IViewDataAccess viewDataAccess, 
        IJobAccountingDataAccess jobAccountingDataAccess,
        IResourceManager resourceManager,
        IFileStorage fileStorage, 
        ILogger<ExportService> log)
    {
        _deviceDataAccess = deviceDataAccess;
        _reportDataAccess = reportDataAccess;
        _usersDataAccess = usersDataAccess;
        _viewDataAccess = viewDataAccess;
        _jobAccountingDataAccess = jobAccountingDataAccess;
        _resourceManager = resourceManager;
        _fileStorage = fileStorage;
        _log = log;
    }

    /// <inheritdoc/>
    public OperationExecutionResult ExportView(ExportViewParams parameters)
    {
        _log.LogDebug($"{nameof(ExportView)}({parameters}) started.");

        try
        {
            //1. extract entries
            IEnumerable<DeviceRow> entriesView;
            string fileNameToUse;

            // Deleted views are read straight from the deleted-device store with the requested
            // columns; any other view type must carry an Id that names a saved view.
            if (parameters.ViewType == ViewType.Deleted)
            {
                // Columns for deleted devices are mapped one to one, without the duplex counter
                // column that GetColumns appends for counter meter sets.
                List<string> columnsToSelect = parameters.Columns.Select(x => ColumnIdToDbNameConverter.Map[x]).ToList();
                entriesView = _deviceDataAccess.GetDeletedDevices(columnsToSelect);
                fileNameToUse = $"{ExportDeletedDevicesName}.{ExportFormatConverter.GetValue(parameters.ExportFormat)}";
            }
            else
            {
                // Id is required on this path: a null Id throws on Value and ends in the
                // unknown-error result below, while an Id with no saved view returns
                // ViewNotFoundNotSaved instead.
                var view = _viewDataAccess.GetView(parameters.Id!.Value, FeatureSet);
                if (view is null)
                {
                    return TaskResultHelper.GetErrorResult(SubOperationType.ExportView, OperationStatusInfo.ViewNotFoundNotSaved, parameters.Id.ToString()!);
                }

                var columns = GetColumns(parameters.Columns);
                entriesView = _deviceDataAccess.GetDevicesForView(view, columns);
                fileNameToUse = $"{DownloadGroupName}.{ExportFormatConverter.GetValue(parameters.ExportFormat)}";
            }

            //2. process entries
            var exportModel = new cdmExportUtil(_resourceManager).Convert(parameters.Name, parameters.Columns, entriesView, parameters.ClientLocale);

            //3. select worker
            var worker = new ExportWorkerFactory().Create(parameters.ExportFormat);

            //4. use worker to produce file
            var fileStream = worker.GetContent(exportModel);

            // Blocks until the asynchronous store finishes; the returned UniqueFileIdentifier is
            // what the OK result carries back.
            var storeFileResult = StoreReportToFileStorage(fileStream, fileNameToUse, DownloadGroupNameZip).Result;

            _log.LogDebug($"{nameof(ExportView)}({parameters}) returned {storeFileResult.UniqueFileIdentifier}");
            return TaskResultHelper.GetOkResult(SubOperationType.ExportView, storeFileResult.UniqueFileIdentifier);
        }
        catch (Exception ex)
        {
            // Any failure in the steps above is logged with full details and reported with only
            // the exception message.
            _log.LogError($"{nameof(ExportView)}({parameters}) has failed. Exception details: {ex}");
            return TaskResultHelper.GetUnknownError(SubOperationType.ExportView, ex.Message);
        }
    }

    /// <summary>
    /// Exports only the given device ids with the requested columns; unlike ExportView there is no
    /// view lookup, the title passed to the converter is empty, and the file is stored as
    /// export-devices inside export-devices.zip.
    /// </summary>
    public OperationExecutionResult ExportDevicesWithColumnsView(ExportDevicesWithColumns parameters, IEnumerable<string> deviceIds)
    {
        _log.LogDebug($"ExportDevicesWithColumns({parameters}) started.");

        try
        {

            var columns = GetColumns(parameters.Columns);
            IEnumerable<DeviceRow> entriesView = _deviceDataAccess.GetDevicesColumns(deviceIds, columns);

            var exportModel = new cdmExportUtil(_resourceManager).Convert(string.Empty, parameters.Columns, entriesView, parameters.ClientLocale);

            var worker = new ExportWorkerFactory().Create(parameters.ExportFormat);
            var fileStream = worker.GetContent(exportModel);


            var fileNameToUse = $"{ExportDevicesName}.{ExportFormatConverter.GetValue(parameters.ExportFormat)}";

            var storeFileResult = StoreReportToFileStorage(fileStream, fileNameToUse, ExportDevicesNameZip).Result;

            _log.LogDebug($"{nameof(ExportView)}({parameters}) returned {storeFileResult.UniqueFileIdentifier}");
            return TaskResultHelper.GetOkResult(SubOperationType.ExportDevicesWithColumnsView, storeFileResult.UniqueFileIdentifier);
        }
        catch (Exception ex)
        {
            _log.LogError($"{nameof(ExportView)}({parameters}) has failed. Exception details: {ex}");
            return TaskResultHelper.GetUnknownError(SubOperationType.ExportDevicesWithColumnsView, ex.Message);
        }
    }

    /// <summary>
    /// Maps each requested column type to its database column name, keeping the request order. When
    /// CounterMeterSets is requested without DiscoveryBasedCounterDuplex, the duplex column is
    /// appended at the end so its data is fetched as well: [CounterMeterSets] yields two names,
    /// while [CounterMeterSets, DiscoveryBasedCounterDuplex] yields the same two names with no
    /// duplicate.
    /// </summary>
    private static List<string> GetColumns(IEnumerable<ColumnsTypes> columnsTypes)
    {
        var columns = columnsTypes.Select(x => ColumnIdToDbNameConverter.Map[x]).ToList();
        
        if (columnsTypes.Contains(ColumnsTypes.CounterMeterSets) && !columnsTypes.Contains(ColumnsTypes.DiscoveryBasedCounterDuplex))
        {
            // Duplex Meter is a part of Counter Meter Sets and enabled
            columns.Add(ColumnIdToDbNameConverter.Map[ColumnsTypes.DiscoveryBasedCounterDuplex]);
        }

        return columns;
    }

    /// <summary>
    /// Generates the report of a template: reads the template's targets and range, builds the file
    /// in the template's format, stores it, records the report, mails it to the recipients and
    /// sets the template's latest status.
    /// </summary>
    public OperationExecutionResult GenerateReport(int templateId, string createdBy, string clientLocale)
    {
        _log.LogDebug($"{nameof(GenerateReport)}({templateId}) started.");

        // Declared outside the try so the handler can tell whether the template was loaded; the
        // status is set to Failed only when it was.
        ReportTemplate template = null;
        try
        {
            template = _reportDataAccess.GetTemplate(templateId);
            if (template is null)
            {
                return TaskResultHelper.GetErrorResult(SubOperationType.GenerateReport, OperationStatusInfo.CannotBePerformed, templateId.ToString());
            }

            // Targets are resolved before the generator is built because the generator is created
            // for this concrete list of ids, which for views and accounts is read from the view's
            // current contents.
            var targetIds = GetTemplateTargetIds(template);
            var generator = ReportGeneratorFactory.CreateReportGenerator(template, targetIds);
            var databaseParameters = GetEntriesDatabaseParameters(template.RangeType, template.RangeParameters);
            // An empty or null client locale falls back to the worker's current culture name.
            var locale = string.IsNullOrEmpty(clientLocale) ? CultureInfo.CurrentCulture.Name : clientLocale;

            var content = generator.GenerateReport(new GenerateParameters(template.FileFormat, locale, databaseParameters, template.ReportName));
            // The lower-cased extension comes from the generator for the template's format; the
            // same name is used for the zip entry, for the zip wrapper with .zip added, and for
            // the mail attachment.
            var fileName = FilenameFormater.GetCorrectFilename(template.ReportName, generator.GetFileFormat(template.FileFormat).ToLowerInvariant(), "_");

            StoreFileResult storeFileResult;
            // Storage and the mail attachment each get their own stream over the same bytes, so
            // the attachment starts at position zero whatever the storage step did with its
            // stream.
            using (var fileStream = new MemoryStream(content))
            {
                storeFileResult = StoreReportToFileStorage(fileStream, fileName, $"{fileName}.zip").Result;
            }

            // The report record is written only after the file is stored, so it carries the stored
            // file's identifier and the byte count of the generated content.
            _reportDataAccess.AddReport(GetReportDetails(template, createdBy, storeFileResult.UniqueFileIdentifier, content.LongLength, GenerationStatus.Successful));

            // SendEmail catches its own errors and its status is not checked here, so a mail
            // failure neither fails the task nor changes the template status set below.
            if (template.Recepients != null && template.Recepients.Any())
            {
                using var attachmentStream = new MemoryStream(content);
                SendEmail(template, new EmailAttachment(fileName, attachmentStream));
            }

            // Successful is set only after storing, recording and mailing; an exception in any
            // earlier step skips this line and the handler sets Failed instead.
            UpdateTemplateStatus(templateId, GenerationStatus.Successful);

            _log.LogDebug($"{nameof(GenerateReport)}({templateId}) returned {storeFileResult.UniqueFileIdentifier}");
            // 077's reports service finds the report file by this parameter of the result.
            var result = TaskResultHelper.GetOkResult(SubOperationType.GenerateReport, storeFileResult.UniqueFileIdentifier);
            // The same identifier is also placed in AdditionalParams under the name of
            // SubOperationType.ReportFileId.
            result.OperationOutputResult.AdditionalParams = new Dictionary<string, string> { [SubOperationType.ReportFileId.ToString()] = storeFileResult.UniqueFileIdentifier };
            return result;
        }
        catch (Exception ex)
        {
            _log.LogError($"{nameof(GenerateReport)}({templateId}) has failed. Exception details: {ex}");
            if (template != null)
            {
                UpdateTemplateStatus(templateId, GenerationStatus.Failed);
            }

            return TaskResultHelper.GetUnknownError(SubOperationType.GenerateReport, ex.Message);
        }
    }

    /// <summary>
    /// Writes the latest generation status of a template; GenerateReport calls it with Successful
    /// at the end of a run and with Failed from its handler.
    /// </summary>
    public void UpdateTemplateStatus(int templateId, GenerationStatus status)
    {
        _reportDataAccess.UpdateTemplateStatus(templateId, status);
    }
    
    /// <summary>
    /// Returns the ids the generator reports on. Device and special-group templates use their
    /// stored target ids as they are. View and account templates store a view id as their first
    /// target: text that does not parse as an integer, or no target at all, yields an empty list,
    /// while a parsed id with no matching view throws. Any other source type throws.
    /// </summary>
    private IEnumerable<string> GetTemplateTargetIds(ReportTemplate template)
    {
        switch (template.SourceType)
        {
            case ReportSourceType.Devices:
            case ReportSourceType.SpecialGroup:
                return template.TargetIds;
            case ReportSourceType.View:
                {
                    if (!int.TryParse(template.TargetIds.FirstOrDefault(), out int viewId))
                    {
                        return [];
                    }

                    var view = _viewDataAccess.GetView(viewId, FeatureSet);

                    if (view is null)
                    {
                        throw new ArgumentException($"Report target view was not retrieved, templateId = {template.Id}, viewId = {viewId}");
                    }
                
                    return _deviceDataAccess.GetDeviceIdsForView(view);
                }

            // Account views come from job accounting storage and yield account ids rather than
            // device ids.
            case ReportSourceType.Accounts:
                {
                
                    if (!int.TryParse(template.TargetIds.FirstOrDefault(), out int viewId))
                    {
                        return [];
                    }

                    var view = _jobAccountingDataAccess.GetView(viewId);

                    if (view is null)
                    {
                        throw new ArgumentException($"Report target view was not retrieved, templateId = {template.Id}, viewId = {viewId}");
                    }

                    return _jobAccountingDataAccess.GetAccountIdsForView(view);
                }

            default:
                throw new ArgumentException($"Invalid report template source type for template id={template.Id}: {template.SourceType}");
        }
    }

    /// <inheritdoc/>
    public OperationStatusInfo SendEmail(ReportTemplate template, EmailAttachment attachment)
    {
        // A null template returns CannotBePerformed without touching the localizer or the sender.
        if (template is null)
        {
            _log.LogError("SendEmail() failed. Message is invalid. Email has not been sent.");
            return OperationStatusInfo.CannotBePerformed;
        }

        try
        {
            // Subject and body are localized for the worker's current culture, not for the client
            // locale used when generating the report.
            var localizer = this._localizer.Value.Get(CultureInfo.CurrentCulture.Name);

            var subject = GetEmailSubject(template, localizer);
            var body = GetEmailBody(template, localizer);

            // The body is sent as plain text with the single attachment, addressed to every
            // recipient on the template.
            var mail = new EmailModel
            {
                SendToAddresses = template.Recepients.ToArray(),
                Subject = subject,
                Body = body,
                IsBodyHtml = false,
                Attachments = new[] { attachment }
            };

            _log.LogDebug($"Sending email messages to {mail.SendToAddresses.Length} recepients. Subject - {mail.Subject}");

            this._emailSender.Value.Send(mail, settings: null);

            _log.LogDebug($"Email messages to {mail.SendToAddresses.Length} recepients with subject - {mail.Subject} were sent");
        }
        catch (Exception ex)
        {
            _log.LogError($"SendEmail() failed. Exception: {ex}");
            // Errors from resolving services, building the subject or sending all end here and are
            // reported as CannotBePerformed rather than thrown.
            return OperationStatusInfo.CannotBePerformed;
        }

        // Ok is returned for every non-null template once the email has been sent.
        return OperationStatusInfo.Ok;
    }

    /// <summary>
    /// Builds the subject from the localized MAILNOTIFY_NET_DEVICE_MANAGER text, the report name, a
    /// source-specific part and the current local date, joined with " - ". For device templates, up
    /// to four devices list their model names, as in " - A - B - C - D", while five or more give a
    /// count such as " - 5 " followed by the localized devices label. View templates add the view's
    /// name, or the localized all-devices label for the all-devices view. Other source types add
    /// nothing between the report name and the date.
    /// </summary>
    private string GetEmailSubject(ReportTemplate template, ILanguageLocalizer localizer)
    {
        StringBuilder subject = new StringBuilder();

        subject.Append(localizer.Localize("MAILNOTIFY_NET_DEVICE_MANAGER"));
        subject.Append(" - ");
        subject.Append(template.ReportName);

        if (template.SourceType == ReportSourceType.Devices)
        {
            var devices = _deviceDataAccess.GetDeviceBaseInfoLight(template.TargetIds.ToArray());

            // When none of the target devices are found, null is returned in place of a subject;
            // SendEmail still builds and sends the mail with it.
            if (devices == null || devices.Count == 0)
            {
                _log.LogError("Notification emails weren`t sent. Devices are not found.");
                return null;
            }

            if (devices.Count > 4)
            {
                subject.Append($" - {devices.Count} {localizer.Localize("str_lbl_devices")}");
            }
            else
            {
                foreach (DeviceBaseInfoLight device in devices.Take(4))
                {
                    subject.Append($" - {device.ModelName}");
                }
            }
        }
        else if (template.SourceType == ReportSourceType.View)
        {
            // An unparsable first target throws, which SendEmail turns into CannotBePerformed.
            if (!int.TryParse(template.TargetIds.FirstOrDefault(), out int viewId))
            {
                throw new ArgumentException($"Invalid template target, templateId = {template.Id}, target = {template.TargetIds.FirstOrDefault()}");
            }

            var view = _viewDataAccess.GetView(viewId, FeatureSet);

            string viewName = view.ViewType == ViewType.All ? localizer.Localize("str_lbl_all_devices") : view.Name;
            subject.Append($" - {viewName}");
        }

        // DateTime.Now is local time, formatted with the date pattern for the current culture.
        subject.Append($" - {DateTime.Now.ToString(DateTimeUtil.GetDateFormat(CultureInfo.CurrentCulture.Name))}");

        return subject.ToString();
    }

    /// <summary>
    /// Produces the greeting, a blank line, the localized message with the report name filling its
    /// first format item, another blank line and the product name line. Only one format argument is
    /// supplied, so a localized message with any item beyond {0} makes AppendFormat throw.
    /// </summary>
    private string GetEmailBody(ReportTemplate template, ILanguageLocalizer localizer)
    {
        StringBuilder body = new StringBuilder();

        body.Append(localizer.Localize("MAILNOTIFY_REPORT_BODY_GREETING"));
        body.AppendLine();
        body.AppendLine();

        body.AppendFormat(localizer.Localize("MAILNOTIFY_REPORT_BODY_MESSAGE"), template.ReportName);
        body.AppendLine();
        body.AppendLine();
        body.Append(localizer.Localize("MAILNOTIFY_NET_DEVICE_MANAGER"));

        return body.ToString();
    }
    
    /// <summary>
    /// Builds the record of a generated report from the template and the stored file. A user id
    /// that is not found is only logged, and the creator id then becomes 0.
    /// </summary>
    private ReportDetails GetReportDetails(ReportTemplate template, string userId,
        string uniqueFileIdentifier, long? fileSize, GenerationStatus generationStatus)
    {
        var user = _usersDataAccess.Get(userId);
        if (user == null)
        {
            _log.LogError("GetReportDetails() User " + userId + " does not exist.");
        }

        // The de-duplication is applied to the template itself, so the source count and source ids
        // below both use the distinct list: targets a, a, b give a count of 2.
        if (template.ReportTemplateType == ReportTemplateType.Ad_settings)
        {
            // It is possible that duplicated LDAP servers were selected.
            template.TargetIds = template.TargetIds != null ? template.TargetIds.Distinct() : template.TargetIds;
        }

        //currently all reports which will be saved are New (now manual runs are not processed)
        ReportDetails reportDetails = new ReportDetails
        {
            Id = 0, //not important for service
            Name = template.ReportName,
            TemplateId = template.Id,
            TemplateName = template.TemplateName,
            PriorityFlag = ReportPriorityFlag.Low, //always low
            FileFormat = template.FileFormat,
            FileSize = fileSize,
            UniqueFileIdentifier = uniqueFileIdentifier,
            GeneratedDateTime = DateTime.UtcNow,
            CreatorUserId = user != null ? user.UserId : 0,
            SourceData = new ReportSourceData()
            {
                SourceCount = template.TargetIds != null ? template.TargetIds.Count() : 0,
                SourceType = template.SourceType
            },
            Details = new ReportDetailInformation()
            {
                SourceIds = template.TargetIds,
                Recipients = template.Recepients
            },
            Result = generationStatus,
            AutomaticCounterReset = template.AutomaticCounterReset
        };

        // Range, schedule and audit fields are copied from the stored template details. When those
        // details are not found, only an error is logged and the fields keep their defaults, so
        // the record is still returned; other exceptions propagate to the caller.
        try
        {
            ReportTemplateDetails templateDetails = _reportDataAccess.GetTemplateDetails(template.Id);
            reportDetails.Details.RangeType = templateDetails.RangeType;
            reportDetails.Details.RangeParameters = templateDetails.RangeParameters;
            reportDetails.Details.ReportFrequency = templateDetails.ReportFrequency;
            reportDetails.Details.ReportScheduleSettings = templateDetails.ReportScheduleSettings;
            reportDetails.Details.LatestStatus = templateDetails.LatestStatus;
            reportDetails.Details.LastRun = templateDetails.LastRun;
            reportDetails.Details.LastUpdate = templateDetails.LastUpdate;
            reportDetails.Details.NextReportDate = templateDetails.NextReportDate;
            reportDetails.Details.CreatedBy = templateDetails.CreatedBy;
            reportDetails.Details.UpdatedBy = templateDetails.UpdatedBy;
        }
        catch (ReportTemplateNotFoundException)
        {
            _log.LogError($"{nameof(GetReportDetails)}() has failed. Report template details were not found: templateId = {template.Id}");
        }

        return reportDetails;
    }

    /// <summary>
    /// Turns the template's range into UTC start and end bounds plus the daily filter. Selected
    /// days default to all days and the daily window to 00:00:00 through 23:59:59; stored times are
    /// read as seconds and truncated to whole minutes. NoRange, and any range type not handled
    /// below, leave both bounds null.
    /// </summary>
    private GetEntriesFromDatabaseParameters GetEntriesDatabaseParameters(
        ReportRangeType rangeType, ReportRangeParameters rangeParameters)
    {
        DateTime currentTime = DateTime.UtcNow;
        DateTime? startDate = null;
        DateTime? endDate = null;
        SelectedDayOfWeek selectedDays = rangeParameters?.DaysParameters?.SelectedDays ?? SelectedDayOfWeek.AllDays;
        TimeSpan dayStartTime =
            GetTimeSpanFromSeconds(rangeParameters?.DaysParameters?.DayStartTime, TimeSpan.Zero);

        TimeSpan dayEndTime = GetTimeSpanFromSeconds(rangeParameters?.DaysParameters?.DayEndTime,
            TimeSpan.FromDays(1) - TimeSpan.FromSeconds(1));

        switch (rangeType)
        {
            // Custom and FromDays read rangeParameters without a null check, so those range types
            // need it to be present.
            case ReportRangeType.Custom:
                {
                    startDate = rangeParameters.StartDateTime;
                    endDate = rangeParameters.EndDateTime;
                    break;
                }
            // CurrentMonth covers the month containing the current time; LastMonth passes a time
            // one month earlier to the same helper, so a run in March covers all of February.
            case ReportRangeType.CurrentMonth:
                {
                    var (Item1, Item2) = GetStartAndEndOfLastMonth(currentTime);
                    startDate = Item1;
                    endDate = Item2;

                    break;
                }
            case ReportRangeType.LastMonth:
                {
                    var (Item1, Item2) = GetStartAndEndOfLastMonth(currentTime.AddMonths(-1));
                    startDate = Item1;
                    endDate = Item2;

                    break;
                }
            // FromDays sets only a start, StartDaysBefore days before now: 7 gives now minus seven
            // days and no end bound. With no value set, both bounds stay null.
            case ReportRangeType.FromDays:
                {
                    if (rangeParameters.StartDaysBefore.HasValue)
                    {
                        startDate = currentTime.AddDays(-rangeParameters.StartDaysBefore.Value);
                    }

                    break;
                }
            case ReportRangeType.NoRange:
                {
                    break;
                }
        }

        return new GetEntriesFromDatabaseParameters(startDate, endDate, selectedDays, dayStartTime, dayEndTime);
    }

    /// <summary>
    /// Returns the first and the last second of the calendar month containing the given time, taken
    /// as local times and converted to UTC. Year and month are read from the value as given, and
    /// callers pass UTC times. For a 30-day month the range is day 1 00:00:00 to day 30 23:59:59
    /// local, each shifted by the machine's UTC offset at that moment.
    /// </summary>
    private Tuple<DateTime?, DateTime?> GetStartAndEndOfLastMonth(DateTime dateTime)
    {
        DateTime startLocal = new DateTime(dateTime.Year, dateTime.Month, 1);
        DateTime startUtc = DateTime.SpecifyKind(startLocal, DateTimeKind.Local).ToUniversalTime();

        DateTime endLocal = new DateTime(dateTime.Year, dateTime.Month, DateTime.DaysInMonth(dateTime.Year, dateTime.Month)).AddDays(1).AddSeconds(-1);
        DateTime endUtc = DateTime.SpecifyKind(endLocal, DateTimeKind.Local).ToUniversalTime();

        return new Tuple<DateTime?, DateTime?>(startUtc, endUtc);
    }

    /// <summary>
    /// Keeps only the hours and minutes of the converted value: 3725 seconds (1 h 2 min 5 s) gives
    /// 01:02:00, and whole days are dropped, so 90000 seconds gives 01:00:00. A null value returns
    /// the default unchanged, seconds included.
    /// </summary>
    private TimeSpan GetTimeSpanFromSeconds(int? seconds, TimeSpan defaultValue)
    {
        if (seconds.HasValue)
        {
            TimeSpan time = TimeSpan.FromSeconds(seconds.Value);
            return new TimeSpan(time.Hours, time.Minutes, 0);
        }

        return defaultValue;
    }

    /// <summary>
    /// Builds a zip archive in memory holding a single entry called fileName, stores the archive
    /// under the friendly name wrapFileName, and returns the storage result with its unique
    /// identifier. The caller keeps ownership of fileStream; the archive stream is disposed here
    /// once storage has finished.
    /// </summary>
    private async Task<StoreFileResult> StoreReportToFileStorage(Stream fileStream, string fileName, string wrapFileName)
    {
        using var memoryStream = new MemoryStream();
        // The writer's block ends before the rewind, so the archive is complete before storage
        // reads it.
        using (var zipWriter = new FrameworkZipService().CreateZipWriter(memoryStream))
        {
            zipWriter.Add(fileName, fileStream);
        }

        // Rewinds the buffer so storage reads the archive from its first byte.
        memoryStream.Position = 0;

        // Every export and report in this class passes through here, so all of them are stored
        // with the FastImportData file type.
        var storedFile = await _fileStorage.StoreFile(new FileDescriptor
        {
            FileStream = memoryStream,
            FileType = FileType.FastImportData,
            FriendlyFileName = wrapFileName
        });

        return storedFile;
    }
}
