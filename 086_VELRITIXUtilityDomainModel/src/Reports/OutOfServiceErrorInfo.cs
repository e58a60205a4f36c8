using System;
using VELRITIX.Utility.DomainModel.Reports.Enums;

namespace VELRITIX.Utility.DomainModel.Reports
{
    /// <summary>
    /// Out of service error information.
    /// </summary>
    public class OutOfServiceErrorInfo
    {
        /// <summary>
        /// Reason.
        /// </summary>
        public GeneralOutOfServiceReason Reason { get; set; }

        /// <summary>
        /// Detection date.
        /// </summary>
        public DateTime Detected { get; set; }

        /// <summary>
        /// Resolution date.
        /// </summary>
        public DateTime? Resolved { get; set; }

        /// <summary>
        /// The duration of error periods.
        /// </summary>
        public TimeSpan? Duration => Resolved - Detected;

        /// <summary>
        /// Flag for whether the period is rounded to work hours.
        /// </summary>
        public bool IsRoundedToWorkHours { get; set; }

        /// <summary>
        /// Flag for whether the period is adjusted based on statistics.
        /// </summary>
        public bool IsAdjustedBasedOnStatistics { get; set; }

        /// <summary>
        /// A string representation of this instance.
        /// </summary>
        /// <returns>A string representation of this instance.</returns>
        public override string ToString()
        {
            // Duration is read through the property, so it comes out empty whenever Resolved is
            // null. The first part ends with a comma and no space before "IsRoundedToWorkHours".
            return $"Reason - {Reason}, Detected - {Detected}, Resolved - {Resolved}, Duration - {Duration}," +
              $"IsRoundedToWorkHours - {IsRoundedToWorkHours}, IsAdjustedBasedOnStatistics - {IsAdjustedBasedOnStatistics}";
        }
    }
}
