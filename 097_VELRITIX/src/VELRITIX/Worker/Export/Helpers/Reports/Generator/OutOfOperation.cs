/*
 * Builds the out-of-operation report from device outage data. GetEntriesFromDb picks a time window
 * and fetches outage records for the devices from the analytics service. It pairs each record with
 * its device information, expands each device's errors into detail rows and rolls those rows up
 * per device and error status, per error status, and into a count of distinct devices.
 * GetGenerationFormaters turns that report into two outputs. Details lists the raw rows, and
 * ErrorSummary holds the two rolled-up tables, each with a total row. GetLocalizedFilename names
 * each output from a per-subtype localization key.
 */
using VELRITIX.Analytics.Reporting.Abstract;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.OutOfOperation;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.Abstract;
using VELRITIX.Worker.Export.Helpers.Reports.Generator.Abstract;
using VELRITIX.Worker.Export.Helpers.Reports.Models;
using VELRITIX.Worker.Export.Helpers.Reports.Models.Abstract;
using VELRITIX.Worker.Export.Helpers.Reports.Models.TotalRow;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;

namespace VELRITIX.Worker.Export.Helpers.Reports.Generator
{
    internal class OutOfOperation : MultipleReportsGenerator<OutOfOperationSubtype, Utility.DomainModel.Reports.OutOfOperation.OutOfOperationReport>
    {
        /// <summary>
        /// The subtype name fills the placeholder in upper case, so Details becomes
        /// "RPT_OUTOFOPERATIONFILENAME_DETAILS".
        /// </summary>
        private const string fileLocalizationKeyFormat = "RPT_OUTOFOPERATIONFILENAME_{0}";
        /// <summary>
        /// This name comes from the per-device-and-status model, but it is also passed as the total
        /// column for the per-status table.
        /// </summary>
        private const string totalPropertyName = nameof(OutOfOperationDurationByDeviceErrorStatus.TotalDuration);
        private const string devicesNumberPropertyName = "NumberOfDevices";
        private const string totalRowLocalizationKey = "RPT_COLUMN_TOTALTOTAL";
        /// <summary>
        /// Look-back in days used when the parameters give neither a start nor an end time.
        /// </summary>
        private const int daysCountForLastDateRangeType = 1;
        
        protected IAnalyticsReporting analyticsService => lazyAnalyticsService.Value;

        private ILogger<OutOfOperation> log => lazyLog.Value;

        /// <summary>
        /// Both dependencies are taken from the IoC container and resolved only on first use of the
        /// matching property.
        /// </summary>
        private readonly Lazy<IAnalyticsReporting> lazyAnalyticsService = IoC.Instance().GetLazy<IAnalyticsReporting>();
        private readonly Lazy<ILogger<OutOfOperation>> lazyLog = IoC.Instance().GetLazy<ILogger<OutOfOperation>>();

        public OutOfOperation(IEnumerable<string> deviceIds) : base(deviceIds)
        {
        }

        protected override IDictionary<OutOfOperationSubtype, IFormatCreator> GetGenerationFormaters(Utility.DomainModel.Reports.OutOfOperation.OutOfOperationReport reportData, FormatColumnParameters columnParameters, Utility.DomainModel.Reports.Templates.Enums.ReportFileFormat format)
        {
            var formaters = new Dictionary<OutOfOperationSubtype, IFormatCreator>();

            var detailsFormatter = FormatFactory.CreateFormatCreator(format);
            // The Details output gets the detail rows with no total row.
            detailsFormatter.AddEntries(reportData.Details);
            formaters.Add(OutOfOperationSubtype.Details, detailsFormatter);

            var errorSummaryFormatter = FormatFactory.CreateFormatCreator(format);
            // Sums TotalDuration across the per-status rows for the bottom total.
            CalculatedTotalValue<OutOfOperationDurationByErrorStatus, int> calculatedDuration = new CalculatedTotalValue<OutOfOperationDurationByErrorStatus, int>(totalPropertyName,
                                                                                                reportData.DurationByErrorStatus,
                                                                                                (m) => m.TotalDuration);

            // The device count is supplied as it is rather than summed, because a device with two
            // error statuses is counted in both per-status rows. Summing those counts would count
            // that device twice.
            StaticTotalValue<int> staticCount = new StaticTotalValue<int>(devicesNumberPropertyName,
                                                                          reportData.ErrorUniqueDevicesCount);

            TotalRow bottomTotalRow = new TotalRow(Position.Bottom, totalRowLocalizationKey);
            bottomTotalRow.AddTotalValue(calculatedDuration, staticCount);
            // Both tables go into the same formatter, so the ErrorSummary output holds the
            // per-status table first, with a bottom total, then the per-device table with a top
            // total.
            errorSummaryFormatter.AddEntries(reportData.DurationByErrorStatus, bottomTotalRow);

            CalculatedTotalValue<OutOfOperationDurationByDeviceErrorStatus, int> calculatedDevieErrorsDuration = new CalculatedTotalValue<OutOfOperationDurationByDeviceErrorStatus, int>(totalPropertyName,
                                                                                                                reportData.DurationByDeviceError,
                                                                                                                (m) => m.TotalDuration);

            TotalRow topTotalRow = new TotalRow(Position.Top, totalRowLocalizationKey);
            topTotalRow.AddTotalValue(calculatedDevieErrorsDuration);
            errorSummaryFormatter.AddEntries(reportData.DurationByDeviceError, topTotalRow);
            formaters.Add(OutOfOperationSubtype.ErrorSummary, errorSummaryFormatter);

            return formaters;
        }

        protected override string GetLocalizedFilename(OutOfOperationSubtype subReportType, string reportName, ILanguageLocalizer localizer)
        {
            // ToUpperInvariant keeps the key independent of the current culture's casing rules.
            var localizationKey = string.Format(fileLocalizationKeyFormat, subReportType.ToString().ToUpperInvariant());
            var localized = localizer.Localize(localizationKey);
            // The localized text is itself a format string, with the report name filling its {0}
            // placeholder.
            return string.Format(localized, reportName);
        }

        protected override Utility.DomainModel.Reports.OutOfOperation.OutOfOperationReport GetEntriesFromDb(IEnumerable<string> deviceIds, Utility.DomainModel.Reports.GetEntriesFromDatabaseParameters parameters)
        {
            DateTime startTime;
            DateTime endTime;
            // The window is the last day only when both bounds are missing. If just one bound is
            // given, the other is widened to the limit SQL Server datetime accepts.
            if (parameters.StartTime is null && parameters.EndTime is null)
            {
                // selected last day range
                startTime = DateTime.UtcNow.AddDays(-daysCountForLastDateRangeType);
                endTime = DateTime.UtcNow;
            }
            else
            {
                // custom range is selected
                startTime = parameters.StartTime ?? SqlDateTime.MinValue.Value;
                endTime = parameters.EndTime ?? SqlDateTime.MaxValue.Value;
            }

            // Selected days and working-day hours go to the analytics service, which does any
            // filtering by them.
            var analyticsData = analyticsService.GetOutOfOperationInfo(deviceIds.ToList(),
                                                                       startTime,
                                                                       endTime,
                                                                       parameters.SelectedDays,
                                                                       parameters.WorkingDayStartTime,
                                                                       parameters.WorkingDayEndTime);
            // Writes every returned entry, one per line, at debug level.
            log.LogDebug("GetEntriesFromDb. Entries from analytics service - {0}", string.Join("\n", analyticsData));
            // Device information is requested only for devices present in the analytics result,
            // and it comes back keyed by device id.
            var deviceList = reportsDataAccess.GetReportDeviceInformation(analyticsData.Select((i) => i.DeviceId));
            var modelCollection = GetJoinedModels(analyticsData, deviceList);

            return CreateResultModel(modelCollection);
        }

        /// <summary>
        /// Performs an inner join by device id. A record without matching device information is
        /// logged with a hashed id and dropped, so it appears in no table of the report.
        /// </summary>
        private IEnumerable<Tuple<OutOfServiceDeviceInfo, ReportDeviceInfo>> GetJoinedModels(IEnumerable<OutOfServiceDeviceInfo> outOfServiceInfos,
                                                                                              IDictionary<string, ReportDeviceInfo> deviceInfos)
        {
            var deviceJoinedList = new List<Tuple<OutOfServiceDeviceInfo, ReportDeviceInfo>>();
            foreach (var outOfServiceInfo in outOfServiceInfos)
            {
                if (!deviceInfos.TryGetValue(outOfServiceInfo.DeviceId, out var reportDeviceInfo))
                {
                    log.LogError("Cannot map OutOfServiceDeviceInfo with ReportDeviceInfo on deviceId - {0}", LogProtector.Hash(outOfServiceInfo.DeviceId));
                    continue;
                }

                deviceJoinedList.Add(new Tuple<OutOfServiceDeviceInfo, ReportDeviceInfo>(outOfServiceInfo, reportDeviceInfo));
            }

            return deviceJoinedList;
        }

        private Utility.DomainModel.Reports.OutOfOperation.OutOfOperationReport CreateResultModel(IEnumerable<Tuple<OutOfServiceDeviceInfo, ReportDeviceInfo>> models)
        {
            // Details starts as an empty list, so empty input yields empty tables and a device
            // count of 0.
            var result = new Utility.DomainModel.Reports.OutOfOperation.OutOfOperationReport() { Details = new List<OutOfOperationDetails>() };
            foreach (var model in models)
            {
                // A fresh creator for each device keeps one device's errors from mixing with
                // another's.
                DeviceErrorDetailsCreator errorDetails = new DeviceErrorDetailsCreator();
                foreach (var error in model.Item1.ErrorList)
                {
                    // An unresolved error is measured up to the current UTC time, so an ongoing
                    // outage counts until the report is generated.
                    errorDetails.AddDeviceErrorItem(model.Item2, error, error.Resolved ?? DateTime.UtcNow);
                }

                var completedErrorInfo = errorDetails.GetDeviceErrorDetails();
                foreach (var errorInfo in completedErrorInfo)
                {
                    // Rows with zero or negative duration are left out, and so are excluded from
                    // every aggregate below.
                    if (errorInfo.Duration > 0)
                        result.Details.Add(errorInfo);
                }

            }

            // Rows for the same device and status merge into one row. For example, device A with
            // two Paper rows of 30 and 20 becomes one row of 50.
            result.DurationByDeviceError = result.Details.GroupBy((e) => new DeviceAndErrorKey(e.GetDevice(), e.ErrorStatus))
                                                         .Select((g) => new OutOfOperationDurationByDeviceErrorStatus(g.Key.Device,
                                                                                                                     g.Key.ErrorStatus,
                                                                                                                     g.Sum((de) => de.Duration))).ToList();

            // Each group holds one row per device, so Count gives the number of devices with that
            // status. For example, A Paper 50 and B Paper 10 give Paper, 2 devices, 60.
            result.DurationByErrorStatus = result.DurationByDeviceError.GroupBy((e) => e.ErrorStatus)
                                                                       .Select((g) => new OutOfOperationDurationByErrorStatus(g.Key, g.Count(), g.Sum((d) => d.TotalDuration))).ToList();

            // Counts distinct device ids across all statuses, which feeds the static device total.
            result.ErrorUniqueDevicesCount = result.DurationByDeviceError.GroupBy((e) => e.DeviceId).Count();

            return result;
        }      
    }
}
