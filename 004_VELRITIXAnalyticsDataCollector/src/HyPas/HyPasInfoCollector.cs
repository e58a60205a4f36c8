using System;
using OBROVIK.Analytics.DataModel;
using VELRITIX.Analytics.DataCollector.Abstract;
using OBROVIK.Utility.Ioc;
using VELRITIX.Analytics.DataCollector.Models;

namespace VELRITIX.Analytics.DataCollector.HyPas
{
    /// <summary>
    /// Adds application install and activation counts since FromTime to the shared report.
    /// </summary>
    public class HyPasInfoCollector : IAnalyticsDataCollector
    {
        #region public Region
        /// <summary>
        /// Implementation to collect HyPAS information
        /// </summary>
        /// <param name="FromTime">Start time </param>
        /// <param name="model">Model where the collected information to be added. This is final information when previous collectors exists</param>
        /// <returns>Updated model</returns>
        public DataCollectorInfo GetAnalyticsInformation(DateTime? FromTime, DataCollectorInfo model = null)
        {
            var dataCollector = IoC.Instance().Get<IDataCollector>();
            var hypasInfo = new HyPASInformation();
            // Each count comes from its own query with the same FromTime, so the four values are
            // independent.
            hypasInfo.ActivationCount = dataCollector.GetActivatedApplicationCount(FromTime);
            hypasInfo.DeactivationCount = dataCollector.GetDeactivatedCount(FromTime);
            hypasInfo.InstallationCount = dataCollector.GetInstalledApplicationCount(FromTime);
            hypasInfo.InstallAndActivateCount = dataCollector.GetActiavtedAndInstalledCount(FromTime);

            // The model must not be null.
            model.CollectedInformation.Add(hypasInfo);
            return model;
        }
        #endregion
    }
}
