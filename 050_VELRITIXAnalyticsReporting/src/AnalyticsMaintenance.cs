/*
 * Moves raw unmerged alerts into the processed alerts store. Alerts up to the current UTC time are
 * read, grouped by device and time, and matched against unfinished processed alerts, which splits
 * them into new rows and updated rows. Both sets are written before the unmerged table is cleared
 * with the same cutoff. A static lock runs one pass at a time across all instances. Any exception
 * is logged as critical and not rethrown.
 */
using System;
using System.Linq;
using VELRITIX.Analytics.Reporting.Abstract;
using VELRITIX.Analytics.Reporting.Helpers;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Analytics;
using Microsoft.Extensions.Logging;

namespace VELRITIX.Analytics.Reporting
{
    public class AnalyticsMaintenance : IAnalyticsMaintenance
    {
        /// <summary>
        /// Static, so every instance shares it, including the instance that AnalyticsReporting
        /// calls before each report.
        /// </summary>
        private static object lockObj = new object();

        private IAnalyticsDataAccess dataAccess;
        private ILogger<AnalyticsMaintenance> logger;
        public AnalyticsMaintenance(IAnalyticsDataAccess dataAccess, ILogger<AnalyticsMaintenance> logger)
        {
            if (dataAccess == null)
                throw new ArgumentNullException(nameof(dataAccess));

            if (logger == null)
                throw new ArgumentNullException(nameof(logger));

            this.dataAccess = dataAccess;
            this.logger = logger;
        }
        public void MaintainOutOfOperationInfo()
        {
            lock (lockObj)
            {
                try
                {
                    logger.LogDebug("Maintaining out of operation information.");
                    // Holds the current UTC time. The same value is the cutoff for both the read
                    // and the final clear, so alerts that arrive during the pass stay in the
                    // unmerged table.
                    var yesterday = DateTime.Now.ToUniversalTime();

                    var unmergedAllerts = dataAccess.GetUnmergedAlerts(yesterday);
                    var grouped = unmergedAllerts.ToList()
                                    .GroupByDeviceAndTime()
                                    .ToList();

                    var unfinishedProcessedAlerts = dataAccess.GetUnfinishedProcessedAlerts();

                    var packedDataToUpdate = grouped.PackUsing(unfinishedProcessedAlerts.ToList());

                    dataAccess.InsertNewAlertsToPreprocessedTable(packedDataToUpdate.NewAlerts);
                    dataAccess.UpdateFinishedOrOngoingAlerts(packedDataToUpdate.FinishedOrOngoingAlerts);

                    logger.LogDebug("Clearing unmerged alerts table");
                    // Clearing runs last, so a failure in any earlier step leaves the unmerged
                    // rows for the next pass to pick up.
                    dataAccess.ClearUnmergedAlertsTable(yesterday);
                }
                catch (Exception ex)
                {
                    logger.LogCritical("Failed to maintain out of operation information: {0}", ex.ToString());
                }
            }
        }
    }
}
