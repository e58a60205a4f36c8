/*
 * Maps a yes/no filter on the DeviceToBeAdministrated column to SQL. The SQL compares the column
 * with the integer codes of ManagedDevice, where NO is 0 and YES is 1, and NULL counts as no.
 */
using System;
using DeviceQueries3;
using VELRITIX.DataAccess.Data.Device.QueryBuilders;
using VELRITIX.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Search;

// ReSharper disable once CheckNamespace
namespace DeviceListQueries
{
	#region Using

	#endregion
	internal sealed class ManagedDeviceRule : WildcardConstraintRule
	{
		#region Properties

		private enum ManagedDevice
		{
			NO,
			YES
		}

		/// <summary>
		/// Any value other than yes, in any case, counts as not managed, and NULL is matched
		/// together with 0. For example, "no", "" and "abc" all give the IS NULL OR = 0 clause.
		/// </summary>
		protected override string EqualsPattern(QueryBuilderContext context, string columnName, string value)
			=> !IsManaged(value)
				? $" {columnName} IS NULL OR {columnName} = {(int)ManagedDevice.NO} "
				: $" {columnName} = {(int)ManagedDevice.YES} ";

		/// <summary>
		/// The negation of EqualsPattern: not managed matches 1, and managed matches 0 or NULL.
		/// </summary>
		protected override string NotEqualsPattern(QueryBuilderContext context, string columnName, string value)
			=> !IsManaged(value)
				? $" {columnName} = {(int)ManagedDevice.YES} "
				: $" {columnName} = {(int)ManagedDevice.NO} OR {columnName} IS NULL ";

		#endregion

		#region Service Methods

		/// <summary>
		/// The base rule has already lower-cased the value, and Enum.IsDefined compares names
		/// case-sensitively, so "yes" is upper-cased to "YES" before the check.
		/// </summary>
		private bool IsManaged(string value){
			return !string.IsNullOrEmpty(value)
				&& Enum.IsDefined(typeof(ManagedDevice),value.ToUpper())
					? ManagedDevice.YES.ToString().Equals(value.ToUpper())
					: false;
		}

		public override bool CanCreateQueryPart(Filter<SearchColumnTypes> filter)
			=> filter.Property.GetColumn() == ColumnsTypes.DeviceToBeAdministrated;

		#endregion
	}
}
