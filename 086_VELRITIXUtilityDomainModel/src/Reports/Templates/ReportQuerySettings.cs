namespace VELRITIX.Utility.DomainModel.Reports.Templates
{
	///  <summary>
	///  This class is used to store which custom datetime range should be used while generating report
	///  </summary>
	public class ReportQuerySettings
	{
		/// <summary>
		/// Table and field name for query condition
		/// </summary>
		public List<ReportQueryConditionSettings> QueryConditionSettings { get; private set; }

		/// <summary>
		/// If it's a range of dates - date beginning. 
		/// If it shouldn't be used - null.
		///</summary> 
		public DateTime? StartTime { get; private set; }

		/// <summary>
		/// If it's a range of dates - date ending. 
		/// If it shouldn't be used - null.
		/// </summary>
		public DateTime? EndTime { get; private set; }

        /// <summary>
        /// Creates query settings with a single query condition and a datetime range
        /// </summary>
        /// <param name="settings">Query condition to add</param>
        /// <param name="startTime">Range beginning, or null</param>
        /// <param name="endTime">Range ending, or null</param>
        public ReportQuerySettings(ReportQueryConditionSettings settings, DateTime? startTime, DateTime? endTime) : this(startTime, endTime)
		{
			// The chained constructor sets the time range first, so this list always holds exactly
			// one condition when construction finishes.
			AddTableFieldDateTime(settings);
		}

        /// <summary>
        /// Creates query settings with a datetime range
        /// </summary>
        /// <param name="startTime">Range beginning, or null</param>
        /// <param name="endTime">Range ending, or null</param>
        public ReportQuerySettings(DateTime? startTime, DateTime? endTime) 
		{
			// Either bound may be null to leave that side open. Nothing here checks that start
			// comes before end.
			StartTime = startTime;
			EndTime = endTime;
		}

        /// <summary>
        /// Adds a query condition
        /// </summary>
        /// <param name="settings">Query condition to add</param>
        public void AddTableFieldDateTime(ReportQueryConditionSettings settings)
		{
			// The list is created lazily, so QueryConditionSettings stays null, not empty, on
			// objects built with the range-only constructor until a condition is added.
			if(QueryConditionSettings == null)
			{
				QueryConditionSettings = new List<ReportQueryConditionSettings>();
			}
			// Duplicates and null entries are appended as given, and insertion order is kept.
			QueryConditionSettings.Add(settings);
		}
	}
}
