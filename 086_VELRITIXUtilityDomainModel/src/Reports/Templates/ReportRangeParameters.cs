using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Reports.Templates
{
	/// <summary>
	/// Contract defining the range of data to include when generating the report
	/// </summary>
	[DataContract(Name = "reportRangeParameters")]
    public class ReportRangeParameters
	{
		/// <summary>
		/// If it's a range of dates - date beginning. 
		/// If it shouldn't be used - null.
		///</summary> 
		[DataMember(Name = "startDateTime")]
		public DateTime? StartDateTime { get; set; }

		/// <summary>
		/// If it's a range of dates - date ending. 
		/// If it shouldn't be used - null.
		/// </summary>
		[DataMember(Name = "endDateTime")]
		public DateTime? EndDateTime { get; set; }

		/// <summary>
		/// Amount of days back in time to start gathering data.
		/// Should only be specified if rangeType is relative.
		/// If it shouldn't be used - null.
		/// </summary>
		[DataMember(Name = "startDaysBefore")]
		public int? StartDaysBefore { get; set; }

		/// <summary>
		/// Relative range parameters.
		/// This parameter should only be present if rangeType is Relative.(local) and the report frequency is interval. If not, null.
		/// </summary>
		[DataMember(Name = "daysParameters")]
		public DaysRangeParameters? DaysParameters { get; set; }
	}
}
