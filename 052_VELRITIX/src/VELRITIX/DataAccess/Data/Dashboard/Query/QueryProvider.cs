/*
 * Abstract contract for the dashboard SQL, so that an implementation can supply its own query
 * text; the member names mirror the constants and methods in QueriesFirebird one for one.
 */
namespace VELRITIX.DataAccess.Data.Dashboard.Query
{
	using System.Collections.Generic;
	using Assets;
	using OBROVIK.DataAccess.DbController;
	using OBROVIK.DataAccess.DbController.Abstract;

	internal abstract class QueryProvider : IQueryProviderType
	{
		internal abstract string SelectActiveTaskCount { get; }
		internal abstract string SelectScheduledTaskCount { get; }
		internal abstract string SelectCompletedTaskCount { get; }
		internal abstract string SelectTaskStatusStatistic { get; }
		internal abstract string SelectDeviceStatusesCount { get; }
		internal abstract string SelectActiveTasksAverageProgress { get; }
		internal abstract string SelectHighestDeviceCountersPerModel { get; }
		internal abstract string SelectHighestCumulativeErrorsPerDevice { get; }
		internal abstract string SelectFewestRemainingDaysPerModel { get; }
		internal abstract string SelectLowestTonerPercentagePerModel { get; }
		/// <summary>
		/// These are methods rather than properties because the device ids become part of the SQL
		/// text itself, so the text is built on each call.
		/// </summary>
		internal abstract string GetHighestDeviceCountersPerModel(IEnumerable<string> deviceIds);
		internal abstract string GetHighestCumulativeErrorsPerDevice(IEnumerable<string> deviceIds);
		internal abstract string GetFewestRemainingDaysPerModel(IEnumerable<string> deviceIds);
		internal abstract string GetLowestTonerPercentagePerModel(IEnumerable<string> deviceIds);
	}
}
