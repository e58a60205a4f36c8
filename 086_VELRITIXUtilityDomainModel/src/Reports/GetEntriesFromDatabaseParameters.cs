using System;
using VELRITIX.Utility.DomainModel.Reports.Enums;

namespace VELRITIX.Utility.DomainModel.Reports
{
    /// <summary>
    /// Parameters for searching events from the database.
    /// </summary>
    public class GetEntriesFromDatabaseParameters
    {
        /// <summary>
        /// Constructs parameters based on the received arguments.
        /// </summary>
        /// <param name="startTime">The parameter to include JSON entities from Database since this time.</param>
        /// <param name="endTime">The parameter to include JSON entities from Database till this time.</param>
        /// <param name="selectedDays">Selected days of work.</param>
        /// <param name="workingDayStartTime">When working day starts by default.</param>
        /// <param name="workingDayEndTime">When working day ends by default.</param>
        public GetEntriesFromDatabaseParameters(
            DateTime? startTime,
            DateTime? endTime,
            SelectedDayOfWeek selectedDays,
            TimeSpan workingDayStartTime,
            TimeSpan workingDayEndTime)
        {
            // Both bounds are nullable, so a caller can leave either end of the time range open.
            // No check ensures StartTime precedes EndTime, and the working-day times are kept as
            // given, so an end time earlier than the start time is passed through unchanged.
            // SelectedDays is not nullable here, unlike the nullable SelectedDays in
            // DaysRangeParameters, so a concrete value must already be chosen before construction.
            StartTime = startTime;
            EndTime = endTime;
            SelectedDays = selectedDays;
            WorkingDayStartTime = workingDayStartTime;
            WorkingDayEndTime = workingDayEndTime;
        }

        /// <summary>
        /// Gets the parameter to include JSON entities from Database since this time.
        /// </summary>
        public DateTime? StartTime { get; private set; }

        /// <summary>
        /// Gets the parameter to include JSON entities from Database till this time.
        /// </summary>
        public DateTime? EndTime { get; private set; }

        /// <summary>
        /// Gets the selected days.
        /// </summary>
        public SelectedDayOfWeek SelectedDays { get; private set; }

        /// <summary>
        /// Gets the working day start time.
        /// </summary>
        public TimeSpan WorkingDayStartTime { get; private set; }

        /// <summary>
        /// Gets the working day end time.
        /// </summary>
        public TimeSpan WorkingDayEndTime { get; private set; }

        /// <summary>
        /// A string representation of this instance.
        /// </summary>
        /// <returns>A string representation of this instance.</returns>
        public override string ToString()
        {
            // The first interpolated part ends with a comma and no space, so the output reads
            // "SelectedDays - X,WorkingDayStartTime - Y". Null bounds print as empty text after
            // the dash.
            return $"Start time - {StartTime}, EndTime - {EndTime}, SelectedDays - {SelectedDays}," +
              $"WorkingDayStartTime - {WorkingDayStartTime}, WorkingDayEndTime - {WorkingDayEndTime}";
        }
    }
}
