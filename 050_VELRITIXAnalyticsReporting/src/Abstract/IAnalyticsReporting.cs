/*
 * Declares one query that produces per-device out-of-service records.
 */
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using System;
using System.Collections.Generic;

namespace VELRITIX.Analytics.Reporting.Abstract
{
	public interface IAnalyticsReporting
	{
		/// <summary>
		/// Callers supply a date window, the selected work days and the daily start and end times.
		/// </summary>
		IEnumerable<OutOfServiceDeviceInfo> GetOutOfOperationInfo(IEnumerable<string> deviceIds, DateTime startDate, DateTime endDate, SelectedDayOfWeek workDays, TimeSpan workingDayStartTime, TimeSpan workingDayEndTime);
	}
}
