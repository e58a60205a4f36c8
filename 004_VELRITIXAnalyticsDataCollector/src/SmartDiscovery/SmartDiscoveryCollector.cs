using System;
using OBROVIK.Analytics.DataModel;
using VELRITIX.Analytics.DataCollector.Abstract;
using OBROVIK.Utility.Ioc;
using VELRITIX.DataAccess.Data.SmartDiscovery.Models;
using VELRITIX.Analytics.DataCollector.Models;

namespace VELRITIX.Analytics.DataCollector.SmartDiscovery
{
    /// <summary>
    /// Adds the Smart Discovery jobs found since FromTime to the shared report.
    /// </summary>
    public class SmartDiscoveryCollector : IAnalyticsDataCollector
    {
        #region public Region
        /// <summary>
        /// Implementation to collect the Smart Discovery information
        /// </summary>
        /// <param name="FromTime">Start time </param>
        /// <param name="model">Model where the collected information to be added. This is final information when previous collectors exists</param>
        /// <returns>Updated model</returns>
        public DataCollectorInfo GetAnalyticsInformation(DateTime? FromTime, DataCollectorInfo model = null)
        {
            var dataCollector = IoC.Instance().Get<IDataCollector>();
            var smartDiscoveryInformationModel = new SmartDiscoveryInformation();

            // FromTime is passed straight to the data collector, so a null value is handled by
            // that call, not here.
            smartDiscoveryInformationModel.SmartDiscoveryJobs = dataCollector.GetSmartDiscoveryJobs(FromTime);

            // The model must not be null; the jobs are added to its CollectedInformation without a
            // check.
            model.CollectedInformation.Add(smartDiscoveryInformationModel);
            return model;
        }
        #endregion
    }
}
