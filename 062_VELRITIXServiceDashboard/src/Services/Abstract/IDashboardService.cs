/*
 * Declares the dashboard operations that DashboardController calls and DashboardService
 * implements. It has two overall statistics with no arguments and four per-view top-N queries
 * taking a view id and a record count, one of which also takes a start date. A notifications query
 * takes a message count.
 */
using System;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Dashboard;
using OBROVIK.Utility.DomainModel.Notifications.Service;

namespace VELRITIX.Service.Dashboard.Services.Abstract
{
    public interface IDashboardService
    {
        TaskStaticticsInformation GetTaskStatictics();

        DeviceStatusStatisticInformation GetDevicesStatusStatistic();

        /// <summary>
        /// fromDate is non-nullable here, so the caller must supply a concrete date.
        /// </summary>
        IEnumerable<HighestCumulativeErrorsPerDevice> GetHighestCumulativeErrorsPerDevice( int viewId, int topRecordCount, DateTime fromDate );

        IEnumerable<FewestRemainingDaysPerModel> GetFewestRemainingDaysPerModel( int viewId, int topRecordCount );

        IEnumerable<LowestTonerPercentagePerModel> GetLowestTonerPercentagePerModel( int viewId, int topRecordCount );

        IEnumerable<HighestDeviceCountersPerModel> GetHighestDeviceCountersPerModel( int viewId, int topRecordCount );

        IEnumerable<Notification> GetNotifications(int topMessageCount);
    }
}
