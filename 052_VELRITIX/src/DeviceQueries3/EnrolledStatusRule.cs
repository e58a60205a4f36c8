/*
 * Translates a filter on the EnrolledStatus column into a comparison with a parameter. "Enrolled"
 * matches values above 0, "Not enrolled" matches exactly 0, and any other text compares equal to
 * -100. The filter's condition is never consulted.
 */
using System;
using VELRITIX.DataAccess.Data.Device.QueryBuilders;
using VELRITIX.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Search;

// ReSharper disable once CheckNamespace
namespace DeviceQueries3
{
	#region Using

	#endregion
	internal sealed class EnrolledStatusRule : ConstraintBuildRule
	{
		#region ConstraintBuildRule members

		public override bool CanCreateQueryPart(Filter<SearchColumnTypes> filter)
			=> filter.Property.GetColumn() == ColumnsTypes.EnrolledStatus;

		public override string CreateQueryPart(QueryBuilderContext context, string columnName,
			Filter<SearchColumnTypes> filter) {
			// Matching ignores case. The parameter is created before the branch, so both clauses
			// bind the same value.
			var enrolledStatus = GetEnrolledValue(filter.Value);
			var paramA = context.GetOrCreateParameter(enrolledStatus);

			if (string.Equals(filter.Value, "Enrolled", StringComparison.OrdinalIgnoreCase))
				return $"{columnName} > {paramA}";
			return $"{columnName} = {paramA}";
			}

		/// <summary>
		/// Both accepted texts map to 0, and only the operator chosen in CreateQueryPart tells them
		/// apart. A null value throws, because Equals is called on it.
		/// </summary>
		private static int GetEnrolledValue(string value){
			if (value.Equals("Enrolled", StringComparison.OrdinalIgnoreCase)
				|| value.Equals("Not enrolled", StringComparison.OrdinalIgnoreCase))
				return 0;
			return -100;
		}

		#endregion
	}
}
