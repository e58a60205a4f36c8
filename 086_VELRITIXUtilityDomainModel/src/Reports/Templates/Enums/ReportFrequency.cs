/*
 * Lists how often a report runs, each first member tagged with a localization key; the trailing
 * members are aliases that reuse those numbers.
 */
using OBROVIK.Utility.DomainModel.Attributes;

namespace VELRITIX.Utility.DomainModel.Reports.Templates.Enums
{
	/// <summary>
	/// The Report Frequency type
	/// </summary>
	public enum ReportFrequency
	{
		[LocalizationKey("LBL_REPORTS_ONDEMAND")]
		OnDemand = 1,
		[LocalizationKey("LBL_REPORTS_ONSCHEDULEDINTERVALSDAILY")]
		OnScheduledIntervalsDaily = 2,
		[LocalizationKey("LBL_REPORTS_ONSCHEDULEDINTERVALSWEEKLY")]
		OnScheduledIntervalsWeekly = 3,
		[LocalizationKey("LBL_REPORTS_ONSCHEDULEDINTERVALSMONTHLY")]
		OnScheduledIntervalsMonthly = 4,
		[LocalizationKey("LBL_REPORTS_ONSCHEDULEDTIME")]
		OnScheduledTime = 5,
		// Members the callers use.
		Daily = OnScheduledIntervalsDaily,
		/// <summary>
		/// Manually shares 5 with OnScheduledTime, not OnDemand's 1, so values stored as Manually
		/// read back as OnScheduledTime.
		/// </summary>
		Manually = OnScheduledTime,
		Monthly = OnScheduledIntervalsMonthly,
		Weekly = OnScheduledIntervalsWeekly
	}
}
