/*
 * Ascending comparisons in the Comparison<T> shape, so the method groups can be passed straight to
 * List<T>.Sort to order dashboard rows.
 */
namespace VELRITIX.DataAccess.Data.Dashboard.Assets
{
	using System;
	using Utility.DomainModel.Dashboard;

	internal static class Comparer
	{
		/// <summary>
		/// Rows without a total sort before any row that has one; two missing totals compare equal,
		/// as do equal totals.
		/// </summary>
		internal static Int32 CompareByTotal(HighestDeviceCountersPerModel arg1, HighestDeviceCountersPerModel arg2)
		{
			if (!arg1.Total.HasValue && !arg2.Total.HasValue)
			{
				return 0;
			}
			else if (!arg1.Total.HasValue)
			{
				return -1;
			}
			else if (!arg2.Total.HasValue)
			{
				return 1;
			}
			else if (arg1.Total > arg2.Total)
			{
				return 1;
			}
			else if (arg1.Total < arg2.Total)
			{
				return -1;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Plain ascending order on ExpectedRemainingDays, so fewer days come first.
		/// </summary>
		internal static Int32 CompareByExpectedRemainingDays(FewestRemainingDaysPerModel arg1, FewestRemainingDaysPerModel arg2)
		{
			if (arg1.ExpectedRemainingDays > arg2.ExpectedRemainingDays)
			{
				return 1;
			}
			else if (arg1.ExpectedRemainingDays < arg2.ExpectedRemainingDays)
			{
				return -1;
			}
			else
			{
				return 0;
			}
		}
	}
}
