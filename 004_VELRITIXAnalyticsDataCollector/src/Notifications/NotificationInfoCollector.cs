using System;
using OBROVIK.Analytics.DataModel;
using VELRITIX.Analytics.DataCollector.Abstract;
using OBROVIK.Utility.Ioc;
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Analytics.DataCollector.Notifications
{
    /// <summary>
    /// Adds the notification usage summary built by the data collector to the shared report.
    /// </summary>
    public class NotificationInfoCollector : IAnalyticsDataCollector
    {
        #region public Region
        /// <summary>
        /// Implementation to collect notifications information
        /// </summary>
        /// <param name="FromTime">Start time </param>
        /// <param name="model">Model where the collected information to be added. This is final information when previous collectors exists</param>
        /// <returns>Updated model</returns>
        public DataCollectorInfo GetAnalyticsInformation(DateTime? FromTime, DataCollectorInfo model = null)
        {
            var dataCollector = IoC.Instance().Get<IDataCollector>();
            // FromTime is not used, so the figures are not limited to a time window.
            NotificationsInformation notificationModel = dataCollector.GetNotificationInformation();
            // The model must not be null here.
            model.CollectedInformation.Add(notificationModel);
            return model;
        }
        #endregion
    }
}
