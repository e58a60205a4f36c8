/*
 * Builds out-of-operation report data for a set of devices over a date range. The arguments are
 * checked first. Then, under a static lock, the maintenance pass runs so that processed alerts are
 * current. The alerts in range then go through the helper pipeline: split, filter and round to
 * working hours and days, convert to report info, and flatten by priority. Failures in the
 * pipeline are rethrown wrapped in a general Exception. Failures in maintenance are already logged
 * and swallowed inside that pass.
 */
using System;
using System.Collections.Generic;
using VELRITIX.Analytics.Reporting.Abstract;
using VELRITIX.Analytics.Reporting.Helpers;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Analytics;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using Microsoft.Extensions.Logging;


namespace VELRITIX.Analytics.Reporting
{
    public class AnalyticsReporting : IAnalyticsReporting
    {
        /// <summary>
        /// Shared across instances. The maintenance pass takes its own separate lock while this one
        /// is held, so reports and their maintenance runs are serialized.
        /// </summary>
        private static object lockObj = new object();

        private IAnalyticsMaintenance analyticsMaintenance;
        private IAnalyticsDataAccess dataAccess;
        private ILogger<AnalyticsReporting> logger;

        public AnalyticsReporting(IAnalyticsMaintenance analyticsMaintenance, IAnalyticsDataAccess dataAccess, ILogger<AnalyticsReporting> logger)
        {
            if (analyticsMaintenance == null)
                throw new ArgumentNullException(nameof(analyticsMaintenance));

            if (dataAccess == null)
                throw new ArgumentNullException(nameof(dataAccess));

            if (logger == null)
                throw new ArgumentNullException(nameof(logger));

            this.analyticsMaintenance = analyticsMaintenance;
            this.dataAccess = dataAccess;
            this.logger = logger;
        }

        public IEnumerable<OutOfServiceDeviceInfo> GetOutOfOperationInfo(IEnumerable<string> deviceIds,
                                                                         DateTime startDate,
                                                                         DateTime endDate,
                                                                         SelectedDayOfWeek workDays,
                                                                         TimeSpan workingDayStartTime,
                                                                         TimeSpan workingDayEndTime)
        {
            // Only deviceIds is checked for null. The other parameters are value types.
            if (deviceIds == null)
            {
                logger.LogDebug("Given parameters are null");
                throw new ArgumentNullException("Given parameters are null");
            }

            // An end date equal to the start date is accepted.
            if (endDate.CompareTo(startDate) < 0)
            {
                logger.LogDebug("Specified end date is earlier than start date");
                throw new ArgumentException("Specified end date is ealrier than start date");
            }

            lock (lockObj)
            {
                logger.LogDebug("Prepearing out of operation report info");
                // Runs outside the try block. It logs its own errors and returns normally, so a
                // report is still produced from whatever processed data exists.
                analyticsMaintenance.MaintainOutOfOperationInfo();
                try
                {
                    var processedAlertsInRange = dataAccess.GetProcessedAlertsWithinRange(deviceIds, startDate, endDate)
                        .SplitFilterAndRoundByWorktime(workDays, startDate, endDate, workingDayStartTime, workingDayEndTime)
                        .ToReportInfo()
                        .FlattenUsingPriority();

                    return processedAlertsInRange;
                }
                catch (Exception ex)
                {
                    // Keeps the original exception as InnerException so the cause is still visible
                    // to callers.
                    throw new Exception("Failed to generate the out-of-operation report information.", ex);
                }
            }
        }
    }
}
