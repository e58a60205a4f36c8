using VELRITIX.Utility.DomainModel.Analytics;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Analytics.Reporting.Helpers
{
	/// <summary>
	/// Class containing helper functions for performing report related tasks
	/// </summary>
	public static class ReportingHelper
	{
		/// <summary>
		/// This function filters the <paramref name="alerts"/> by throwing away alerts that are generated during non work hours.
		/// If an alert started or ended or both spanned beyond the working hours, it truncates the alerts from detection and/or resolution side.
		/// You can think of this change as zooming out by cropping work day from the edges. And then measuring the amount of stuff done in
		/// that work slice.
		/// </summary>
		/// <param name="alerts">A collection of alerts to be filtered</param>
		/// <param name="workDays">The code of workdays in bits. e.g if workdays are Monday to Saturday, the code would be 1111110</param>
		/// <param name="startDate">Start date of reporting period</param>
		/// <param name="endDate">End date of reporting period</param>
		/// <param name="workingDayStartTime">The beginning of your organization's work day. e.g. 8:30AM</param>
		/// <param name="workingDayEndTime">The end of your organization's work day. e.g. 5:30PM</param>
		/// <returns>Filtered collection of alerts</returns>
		public static IEnumerable<ProcessedAlertModel> SplitFilterAndRoundByWorktime(this IEnumerable<ProcessedAlertModel> alerts, SelectedDayOfWeek workDays, DateTime startDate, DateTime endDate, TimeSpan workingDayStartTime, TimeSpan workingDayEndTime)
		{
			// The chain is materialised once because ResolveAllUnresolved and SplitAllByDays
			// mutate the alert objects; enumerating it twice would split already shortened alerts
			// again.
			var forThePreviousMonth = alerts.ResolveAllUnresolved().AdjustBasedOnPollingQuality().SplitAllByDays().ToList();
			if (IsSingleDayReportRequest(startDate, endDate))
			{
				// For that month-shaped range, alerts are narrowed with the previous-month rule
				// before the general date filter runs.
				forThePreviousMonth = forThePreviousMonth.Where(x => x.WithinStartEndDatePreviousMonth(startDate, endDate)).ToList();
			}
			
			// Filter by given start, end date and only then by DuringWorkDay
			var preSelectByDate = forThePreviousMonth.Where(x => x.WithinStartEndDate(startDate, endDate));
			var withoutNonWorkDayAlerts = preSelectByDate.Where(x => x.DuringWorkDay(workDays));

			// Via secondary check, throw away everything outside the day
			List<ProcessedAlertModel> chosenAlerts = new List<ProcessedAlertModel>();
			// Hours are checked in both UTC and the given local form; both pairs go to
			// WithinWorkingHours.
			TimeSpan startTs = workingDayStartTime.ToUtc();
			TimeSpan endTs = workingDayEndTime.ToUtc();

			foreach (var alert in withoutNonWorkDayAlerts)
			{
				if (alert.WithinWorkingHours(startTs, endTs, workingDayStartTime, workingDayEndTime))
				{
					chosenAlerts.Add(alert);
				}
			}

			// Now round and truncate whatever is beyond working hours
			foreach (var alert in chosenAlerts)
			{
				// Detection and resolution are clamped to working hours only after selection, so
				// the hour filter sees the untrimmed times.
				alert.Detected = alert.RoundDetectionTime(workingDayStartTime, workingDayEndTime);
				alert.Resolved = alert.RoundResolutionTime(workingDayStartTime, workingDayEndTime);
			}

			// The previous-month rule is applied again because rounding may have moved Detected or
			// Resolved.
			return chosenAlerts.Where(x=>x.WithinStartEndDatePreviousMonth(startDate, endDate)).ToList();
		}

		private static bool IsSingleDayReportRequest(DateTime startDate, DateTime endDate)
		{
			// Counts the calendar months between the dates regardless of order, e.g. Dec 2023 to
			// Jan 2024 gives 1.
			int difference = Math.Abs(((endDate.Month - startDate.Month) + 12 * (endDate.Year - startDate.Year)));
			// Matches only a range from the 1st of one month to the 1st of the adjacent month
			// whose end falls on second 59.
			if (difference == 1 && endDate.Second == 59 && startDate.Day == 1 && endDate.Day == 1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Converts a collection of alerts to its equivalent model for reporting
		/// </summary>
		/// <param name="alerts">Collection of alerts to convert</param>
		/// <returns>A collection of converted alerts</returns>
		public static IEnumerable<OutOfServiceDeviceInfo> ToReportInfo(this IEnumerable<ProcessedAlertModel> alerts)
		{
			// Every device with any alert gets an entry, even when none of its alerts is
			// reportable and Details comes out empty.
			var devices = alerts.GroupBy(x => x.DeviceId);
			foreach (var device in devices)
			{
				// Details is lazy and is evaluated each time it is enumerated.
				yield return new OutOfServiceDeviceInfo
				{
					DeviceId = device.Key,
					ErrorList = device.Where(IsReportable).Select(ToReportErrorInfo)
				};
			}
		}

		/// <summary>
		/// Converts an alert to its equivalent model for reporting
		/// </summary>
		/// <param name="alert">Alert to convert</param>
		/// <returns>The converted alert</returns>
		private static OutOfServiceErrorInfo ToReportErrorInfo(this ProcessedAlertModel alert)
		{
			// Marked as rounded to work hours and not adjusted by statistics, matching what
			// SplitFilterAndRoundByWorktime does.
			return new OutOfServiceErrorInfo
			{
				Reason = alert.Alert.Consolidate(),
				Detected = alert.Detected, Resolved = alert.Resolved, IsAdjustedBasedOnStatistics = false, IsRoundedToWorkHours = true
			};
		}

		/// <summary>
		/// Determines whether an alert has a reason that is reported
		/// </summary>
		/// <param name="alert">Alert to check</param>
		/// <returns>True if the alert's reason is neither not monitored nor unknown</returns>
		private static bool IsReportable(ProcessedAlertModel alert)
		{
			var reason = alert.Alert.Consolidate();
			return reason != GeneralOutOfServiceReason.NotMonitored
				&& reason != GeneralOutOfServiceReason.Unknown;
		}

		/// <summary>
		///  Assigns a resolution value to all unresolved alerts for the sake of reporting (using quality of polling).
		/// </summary>
		/// <param name="theAlerts">An enumerable set of alerts </param>
		/// <returns>An enumerable set of alerts</returns>
		public static IEnumerable<ProcessedAlertModel> ResolveAllUnresolved(this IEnumerable<ProcessedAlertModel> theAlerts)
		{
			// One timestamp is taken for the whole batch so every open alert is closed at the same
			// instant.
			var timeNow = DateTime.UtcNow;
			foreach (var alert in theAlerts)
			{
				if (!alert.Resolved.HasValue)
				{
					alert.Resolved = timeNow;
					// The closing time counts as one more polling entry for the alert.
					alert.PollingEntriesCount += 1;
				}

				yield return alert;
			}
		}

		/// <summary>
		/// Splits an alert issue into multiple alerts as many as day changes that it has spanned with the limit of day change resolution at
		/// 11:59:59 PM. e.g from Dec 2, 2 PM to Dec 3, 4 PM will be split into to (Dec 2, 2 PM, Dec 2 11:59:59 PM) and (Dec 3, 12 AM, Dec 3, 4 PM). 
		/// This reduces the ambiguity of resolving fall over alerts.
		/// </summary>
		/// <param name="theAlerts">An enumerable set of alert</param>
		/// <returns>An enumerable set of alerts</returns>
		public static IEnumerable<ProcessedAlertModel> SplitAllByDays(this IEnumerable<ProcessedAlertModel> theAlerts)
		{
			foreach (var alert in theAlerts)
			{
				// Each pass moves Detected to the next midnight and emits a clone ending one
				// second before it, so an alert from Dec 2, 2 PM to Dec 4, 4 PM yields three
				// alerts. Resolved must already be set, which ResolveAllUnresolved guarantees.
				while (!alert.Detected.IsSameDay(alert.Resolved))
				{
					var clone = alert.Clone();
					clone.Resolved = alert.Detected.SecondToMidnight();
					yield return clone;
					alert.Detected = alert.Detected.NextDayAt(TimeSpan.Zero);
				}

				// The original instance is yielded last and holds only the final day's slice,
				// because its Detected was advanced in place.
				yield return alert;

			}
		}

		/// <summary>
		/// Creates a clone of an exiting alert
		/// </summary>
		/// <param name="alert">Alert to clone</param>
		/// <returns>A new instance of alert with identical property values</returns>
		private static ProcessedAlertModel Clone(this ProcessedAlertModel alert)
		{
			return new ProcessedAlertModel()
			{
				Alert = alert.Alert,
				Detected = alert.Detected,
				DeviceId = alert.DeviceId,
				DeviceStatusWhenDetected = alert.DeviceStatusWhenDetected,
				DeviceStatusWhenResolved = alert.DeviceStatusWhenResolved,
				IsAdjusted = alert.IsAdjusted,
				PollingEntriesCount = alert.PollingEntriesCount,
				QualityRating = alert.QualityRating,
				Resolved = alert.Resolved,
				SysUpTimeWhenDetected = alert.SysUpTimeWhenDetected,
				SysUpTimeWhenResolved = alert.SysUpTimeWhenResolved,
				TotalPagesWhenDetected = alert.TotalPagesWhenDetected,
				TotalPagesWhenResolved = alert.TotalPagesWhenResolved,
				Weight = alert.Weight
			};
		}
	}
}
