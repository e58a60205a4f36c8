/*
 * Declares the dashboard queries: a count of active tasks, task and device status statistics, and
 * four top-N lists, each scoped by a view id and capped by topRecordCount.
 */
using VELRITIX.Utility.DomainModel.Dashboard;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.Abstract;

public interface IDashboardDataAccess
{
    int SelectActiveTaskCount();
    TaskStaticticsInformation GetTaskStatictics();
    DeviceStatusStatisticInformation GetDeviceStatusStatisticInformation();
    IEnumerable<FewestRemainingDaysPerModel> GetFewestRemainingDaysPerModel(int viewId, int topRecordCount);
    /// <summary>
    /// This is the only top-N query with a lower date bound. DateTime is written as System.DateTime
    /// because this file has no using System.
    /// </summary>
    IEnumerable<HighestCumulativeErrorsPerDevice> GetHighestCumulativeErrorsPerDevice(int viewId, int topRecordCount, System.DateTime fromDate);
    IEnumerable<HighestDeviceCountersPerModel> GetHighestDeviceCountersPerModel(int viewId, int topRecordCount);
    IEnumerable<LowestTonerPercentagePerModel> GetLowestTonerPercentagePerModel(int viewId, int topRecordCount);
}
