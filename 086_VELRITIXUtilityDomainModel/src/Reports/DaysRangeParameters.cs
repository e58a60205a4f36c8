using System.Runtime.Serialization;

using VELRITIX.Utility.DomainModel.Reports.Enums;

namespace VELRITIX.Utility.DomainModel.Reports
{
    /// <summary>
    /// Parameters for the options that limit days of work.
    /// </summary>
    [DataContract(Name = "daysRangeParameters")]
    public class DaysRangeParameters
    {
        /// <summary>
        /// Selected days.
        /// </summary>
        [DataMember(Name = "selectedDays")]
        public SelectedDayOfWeek? SelectedDays { get; set; }

        /// <summary>
        /// Day start time.
        /// </summary>
        [DataMember(Name = "dayStartTime")]
        public int? DayStartTime { get; set; }

        /// <summary>
        /// Day end time.
        /// </summary>
        [DataMember(Name = "dayEndTime")]
        public int? DayEndTime { get; set; }
    }
}
