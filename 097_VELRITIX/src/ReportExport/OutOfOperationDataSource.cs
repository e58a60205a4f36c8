/*
 * Produces the out-of-operation report as two files: a details file and a summary file.
 * GetEntriesFromDb asks the analytics service for error intervals within a time window, then joins
 * each device's result with stored device information. MapEntries turns those intervals into
 * detail rows and aggregates them per device and status, then per status. BuildWriters writes the
 * details to one writer and two total tables to a second writer. The base class zips both writers'
 * output.
 */
using VELRITIX.Analytics.Reporting.Abstract;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.OutOfOperation;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;

namespace ReportExport
{
    internal class OutOfOperationDataSource : MultifileFormatedDataSource<OutOfOperationSubtype, OutOfOperationReport>
    {
        /// <summary>
        /// The subtype name is placed upper-cased into {0}, for example Details gives
        /// "RPT_OUTOFOPERATIONFILENAME_DETAILS", and the result is used as a localization key.
        /// </summary>
        private const string RptOutOfOperationFilename = "RPT_OUTOFOPERATIONFILENAME_{0}";
        /// <summary>
        /// Resolved from the IoC container only when first used, not when the object is
        /// constructed.
        /// </summary>
        private readonly Lazy<IAnalyticsReporting> analyticsReporting = IoC.Instance().GetLazy<IAnalyticsReporting>();
        private readonly Lazy<ILogger<OutOfOperationDataSource>> logger = IoC.Instance().GetLazy<ILogger<OutOfOperationDataSource>>();

        /// <summary>
        /// Field names handed to the total sections of the summary tables.
        /// </summary>
        private const string OptionalTotalDurationField = "TotalDuration";
        private const string OptionalTotalNumberOfJobErrorsField = "NumberOfDevices";

        protected IAnalyticsReporting GetAnalyticsReporting() => analyticsReporting.Value;

        private ILogger<OutOfOperationDataSource> Logger => logger.Value;

        #region Constructor(s)

        public OutOfOperationDataSource(IEnumerable<string> deviceIds) : base(deviceIds)
        {
        }
        #endregion Constructor(s)

        #region DataSource

        /// <summary>
        /// Builds exactly two writers, keyed Details and Summary; the Summary writer receives two
        /// tables in sequence.
        /// </summary>
        protected override IDictionary<OutOfOperationSubtype, IExportWriter> BuildWriters(OutOfOperationReport entries, FormatColumnParameters parameters, ReportFileFormat format)
        {
            var handlers = new Dictionary<OutOfOperationSubtype, IExportWriter>();

            //PreDetailedSheet
            var detailsHandler = WriterFactory.Create(format);
            detailsHandler.Write(entries.Details);
            handlers.Add(OutOfOperationSubtype.Details, detailsHandler);

            //PreOptionalSummarySheet
            var summaryHandler = WriterFactory.Create(format);
            // Adds a total row that sums TotalDuration over the per-status rows.
            var durationByOutOfOperationErrorSection = new ColumnTotal<OutOfOperationDurationByErrorStatus, int>(
                OptionalTotalDurationField,
                entries.DurationByErrorStatus,
                e => e.TotalDuration,
                null);

            // Adds the count of distinct devices with errors as a second value in the same total
            // row.
            var numberOfDevicesSection = new FormattedValue<int>(
                OptionalTotalNumberOfJobErrorsField,
                entries.ErrorUniqueDevicesCount,
                null);

            // The per-status table uses lower-case text casing, while the per-device table at 225
            // uses upper-case, both with the same total label key.
            var summaryColumn = new RowOptions(TextCasing.Lower, "RPT_COLUMN_TOTALTOTAL");
            summaryColumn.AddSections(new IColumnRenderer[] { durationByOutOfOperationErrorSection, numberOfDevicesSection });

            summaryHandler.Write(entries.DurationByErrorStatus, summaryColumn);

            //PreOptionalDevicesSheet
            var errorSection = new ColumnTotal<OutOfOperationDurationByDeviceErrorStatus, int>(
                "TotalDuration",
                entries.DurationByDeviceError,
                e => e.TotalDuration,
                null);

            var devicesColumn = new RowOptions(TextCasing.Upper, "RPT_COLUMN_TOTALTOTAL");
            devicesColumn.AddSections(new IColumnRenderer[] { errorSection });

            // Written to the same summary writer as the first table, so both tables end up in the
            // single Summary file.
            summaryHandler.Write(entries.DurationByDeviceError, devicesColumn);

            handlers.Add(OutOfOperationSubtype.Summary, summaryHandler);
            return handlers;
        }

        protected override string GetFileName(OutOfOperationSubtype entryType, string corName, ILanguageLocalizer localizer)
        {
            // The localized string is then used as a format string, with the report name placed at
            // {0}.
            var locKey = string.Format(RptOutOfOperationFilename, entryType.ToString().ToUpperInvariant());

            return string.Format(localizer.Localize(locKey), corName);
        }

        protected override OutOfOperationReport GetEntriesFromDb(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters)
        {
            //FromStartToEnd
            var startTime = parameters.StartTime.HasValue ? parameters.StartTime.Value : SqlDateTime.MinValue.Value;
            // An open start or end falls back to the SQL datetime minimum or maximum, so a missing
            // bound does not limit the range.
            var endTime = parameters.EndTime.HasValue ? parameters.EndTime.Value : SqlDateTime.MaxValue.Value;

            //LastDayTime
            if (parameters.StartTime == null && parameters.EndTime == null)
            {
                // Only when both bounds are missing does the window become the last 24 hours in
                // UTC; if just one is missing, the SQL limit set above stays in place.
                startTime = DateTime.UtcNow.AddDays(-1);
                endTime = DateTime.UtcNow;
            }

            IEnumerable<OutOfServiceDeviceInfo> analyticsReport = GetAnalyticsReporting().GetOutOfOperationInfo(
                                                                                                                  deviceIds.ToList(),
                                                                                                                  startTime,
                                                                                                                  endTime,
                                                                                                                  parameters.SelectedDays,
                                                                                                                  parameters.WorkingDayStartTime,
                                                                                                                  parameters.WorkingDayEndTime
                                                                                                                 );
            // The debug message lists every analytics entry, one per line.
            Logger.LogDebug("GetEntriesFromDb. Entries from analytics service - {0}", string.Join("\n", analyticsReport));
            // Device information is looked up only for devices the analytics service returned, and
            // comes back keyed by device id.
            var sourceDevices = reportsDataAccess.GetReportDeviceInformation(analyticsReport.Select(info => info.DeviceId));
            IEnumerable<Tuple<OutOfServiceDeviceInfo, ReportDeviceInfo>> combinedSources = MergeSources(analyticsReport, sourceDevices);
            return MapEntries(combinedSources);
        }

        #endregion DataSource

        private IEnumerable<Tuple<OutOfServiceDeviceInfo, ReportDeviceInfo>> MergeSources(IEnumerable<OutOfServiceDeviceInfo> analyticsInfo,
                                                                                          IDictionary<string, ReportDeviceInfo> devicesInfo)
        {
            var sources = new List<Tuple<OutOfServiceDeviceInfo, ReportDeviceInfo>>();

            foreach (var analyticsEntry in analyticsInfo)
            {
                // An analytics entry with no matching device information is logged with a hashed
                // id and left out of the report.
                if (!devicesInfo.TryGetValue(analyticsEntry.DeviceId, out ReportDeviceInfo deviceInfo))
                {
                    this.Logger.LogError("Cannot map OutOfServiceDeviceInfo with ReportDeviceInfo on deviceId - {0}", LogProtector.Hash(analyticsEntry.DeviceId));
                    continue;
                }

                sources.Add(new Tuple<OutOfServiceDeviceInfo, ReportDeviceInfo>(analyticsEntry, deviceInfo));
            }

            return sources;
        }

        private OutOfOperationReport MapEntries(IEnumerable<Tuple<OutOfServiceDeviceInfo, ReportDeviceInfo>> sources)
        {
            // Details starts empty, so with no sources the aggregates below become empty lists and
            // a device count of 0.
            var report = new OutOfOperationReport { Details = new List<OutOfOperationDetails>() };

            foreach (var source in sources)
            {
                // A new builder for each device, so intervals from different devices are never
                // combined.
                var subject = new OutOfOperationReportBuilder();
                foreach (OutOfServiceErrorInfo deviceErrorInfo in source.Item1.ErrorList)
                {
                    // An error that has not been resolved is treated as lasting until the current
                    // UTC time.
                    subject.UpdateEntries(source.Item2,
                                          deviceErrorInfo,
                                          deviceErrorInfo.Resolved ?? DateTime.UtcNow);
                }

                foreach (OutOfOperationDetails operationDetails in subject.GetDetails())
                {
                    // Rows with zero or negative duration are dropped before any totals are
                    // computed.
                    if (operationDetails.Duration <= 0)
                    {
                        continue;
                    }

                    report.Details.Add(operationDetails);
                }
            }

            // Sums duration per device-and-status key; for example, device A with status X rows of
            // 30 and 20 gives one row of 50.
            report.DurationByDeviceError = report.Details.GroupBy(r => new DeviceErrorKey(r.GetDevice(), r.ErrorStatus))
                                                 .Select(r => new OutOfOperationDurationByDeviceErrorStatus(r.Key.DeviceId,
                                                                                                            r.Key.ErrorStatus,
                                                                                                            r.Sum(e => e.Duration))).ToList();

            // Per status, counts the device-and-status rows and sums their totals; for example, X
            // with A=50 and B=10 gives count 2 and total 60.
            report.DurationByErrorStatus = report.DurationByDeviceError.GroupBy(p => p.ErrorStatus)
                                             .Select(r => new OutOfOperationDurationByErrorStatus(r.Key,
                                                                                                  r.Count(),
                                                                                                  r.Sum(e => e.TotalDuration))).ToList();

            // Counts distinct device ids among the aggregated rows, which means counting devices
            // that have at least one positive-duration error.
            report.ErrorUniqueDevicesCount = report.DurationByDeviceError.GroupBy(r => r.DeviceId).Count();

            return report;
        }
    }
}
