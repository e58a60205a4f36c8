using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Reports.Templates.Enums
{
	/// <summary>
	/// The Report RangeType Type
	/// </summary>
	[DataContract(Name = "reportRangeType")]
	public enum ReportRangeType
	{
		/// <summary>
		/// The Latest Date
		/// </summary>
		LatestDate = 1,
		/// <summary>
		/// The Last XDAys
		/// </summary>
		LastXDAys = 2,
		/// <summary>
		/// The Current Month
		/// </summary>
		CurrentMonth = 3,
		/// <summary>
		/// The Previous Month
		/// </summary>
		PreviousMonth = 4,
		/// <summary>
		/// The Date Range
		/// </summary>
		DateRange = 5,
		// Members the callers use.
		Custom = DateRange,
		FromDays = LastXDAys,
		LastMonth = PreviousMonth,
		NoRange = 9
	}
}
