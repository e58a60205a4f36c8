/*
 * Declares storage for alert analytics: reading unmerged alerts up to a time and clearing them,
 * reading, inserting and updating processed alerts, and holding analytic storage models until they
 * are marked as sent. Each bool result reports whether an operation succeeded.
 */
using System;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Analytics;

namespace VELRITIX.DataAccess.Data.Abstract
{
    public interface IAnalyticsDataAccess
    {
        IEnumerable<UnmergedAlertModel> GetUnmergedAlerts(DateTime until);

        bool ClearUnmergedAlertsTable(DateTime mergedAt);

        IEnumerable<ProcessedAlertModel> GetUnfinishedProcessedAlerts();

        IEnumerable<ProcessedAlertModel> GetPreprocessedAlerts(DateTime startTime, DateTime endTime);

        bool InsertNewAlertsToPreprocessedTable(IEnumerable<ProcessedAlertModel> alerts);

        bool UpdateFinishedOrOngoingAlerts(IEnumerable<ProcessedAlertModel> alerts);

        IEnumerable<ProcessedAlertModel> GetProcessedAlertsWithinRange(IEnumerable<string> deviceIds, DateTime startDate, DateTime endDate);

        /// <summary>
        /// The storage model types are written with their full namespace, so this file needs no
        /// using directive for them.
        /// </summary>
        int InsertDataStorageModel(VELRITIX.DataAccess.Data.Analytics.Model.CreateAnalyticStorageModel storageModel);

        /// <summary>
        /// GetAllUnsentModels and MarkStorageModelAsSent both take a long affinityMask parameter,
        /// and MarkStorageModelAsSent also takes an int model id.
        /// </summary>
        IEnumerable<VELRITIX.DataAccess.Data.Analytics.Model.DataStorageModel> GetAllUnsentModels(long affinityMask);

        int MarkStorageModelAsSent(long affinityMask, int storageModelId);
    }
}
