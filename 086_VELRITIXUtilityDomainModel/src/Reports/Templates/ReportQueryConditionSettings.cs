namespace VELRITIX.Utility.DomainModel.Reports.Templates
{
	/// <summary>
	/// This class is used to store custom condition parameters for report query
	/// </summary>
	public class ReportQueryConditionSettings
	{
		/// <summary>
		/// Name of condition template
		/// </summary>
		public string ConditionTemplateName { get; private set; }

		/// <summary>
		/// Name of joining table
		/// </summary>
		public string TableName { get; private set; }

		/// <summary>
		/// Name of field in table to compare with
		/// </summary>
		public string FieldName { get; private set; }

        /// <summary>
        /// Creates condition parameters for a report query
        /// </summary>
        /// <param name="templateName">Name of condition template</param>
        /// <param name="tableName">Name of joining table</param>
        /// <param name="fieldName">Name of field in table to compare with</param>
        public ReportQueryConditionSettings(string templateName, string tableName, string fieldName)
		{
			// Values are stored exactly as given, with no null or empty checks. The setters are
			// private, so these names stay fixed after construction.
			ConditionTemplateName = templateName;
			TableName = tableName;
			FieldName = fieldName;
		}
	}
}
