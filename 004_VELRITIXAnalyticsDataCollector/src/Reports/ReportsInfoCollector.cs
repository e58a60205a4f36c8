using System;
using OBROVIK.Analytics.DataModel;
using VELRITIX.Analytics.DataCollector.Abstract;
using OBROVIK.Utility.Ioc;
using VELRITIX.Analytics.DataCollector.Models;

namespace VELRITIX.Analytics.DataCollector.Reports
{
    /// <summary>
    /// Adds the report usage summary built by the data collector to the shared report.
    /// </summary>
    public class ReportsInfoCollector : IAnalyticsDataCollector
    {
        #region public Region

        /// <summary>
        /// Implementation to collect report information
        /// </summary>
        /// <param name="FromTime">Start time </param>
        /// <param name="model">Model where the collected information to be added. This is final information when previous collectors exists</param>
        /// <returns>Updated model</returns>
        public DataCollectorInfo GetAnalyticsInformation(DateTime? FromTime, DataCollectorInfo model = null)
        {
            var dataCollector = IoC.Instance().Get<IDataCollector>();
            // The summary is taken as is; FromTime is not used.
            ReportNotification reportModel = dataCollector.GetReportInformation();
            // The model must not be null here.
            model.CollectedInformation.Add(reportModel);
            return model;
        }
        #endregion
    }
}
