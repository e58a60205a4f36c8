/*
 * Declares a contract for reading and replacing analytics data-collection settings, and for
 * fetching application tracking information.
 */
using OBROVIK.Utility.DomainModel.Analytics;

namespace VELRITIX.Analytics.Service.Service.Abstract
{
    public interface IAnalyticsService
    {
        DataCollectionSettings GetDataCollectionSettings();

        void SetDataCollectionSettings(DataCollectionSettings dataCollectionSettings, string user);

        ApplicationTrackingInformation GetTrackingInformation();
    }
}
