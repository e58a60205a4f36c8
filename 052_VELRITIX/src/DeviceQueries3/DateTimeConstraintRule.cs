/*
 * Turns filters on a fixed set of date/time columns into parameterised SQL comparisons at minute
 * precision. CanCreateQueryPart checks both the column and the condition against the sets at the
 * end of the class. CreateQueryPart then parses the value with TryParseDate, which drops the
 * seconds, and DispatchByCondition picks one clause builder per condition. Equality becomes a
 * one-minute BETWEEN window. The greater-than and less-or-equal cutoffs move to the start of the
 * next minute, so every comparison works in whole minutes.
 */
using System;
using System.Collections.Generic;
using VELRITIX.DataAccess.Data.Device.QueryBuilders;
using VELRITIX.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Search;

// ReSharper disable once CheckNamespace
namespace DeviceQueries3
{
	#region Using

	#endregion

	internal class DateTimeConstraintRule: ConstraintBuildRule
	{
		#region Constructors

		#endregion

		#region Properties

		#region ConstraintBuildRule

		/// <summary>
		/// Virtual, so a derived rule can choose what an empty or unparseable value produces; here
		/// the filter is passed to the next rule.
		/// </summary>
		public virtual string FallbackPart => MoveToNextRule;

		/// <summary>
		/// The column and the condition must both be in the sets below. A supported column with a
		/// condition such as Contains is left to other rules.
		/// </summary>
		public override bool CanCreateQueryPart(Filter<SearchColumnTypes> filter){
			var column = filter.Property.GetColumn();

			return SupportedColumns.Contains(column)
				&& SupportedConditions.Contains(filter.Condition);
		}

		public override string CreateQueryPart(QueryBuilderContext context
                                              ,string              columnName
                                              ,Filter<SearchColumnTypes> filter){
			var value=filter.Value;
			// An empty or unparseable value returns before any clause builder runs.
			if(!TryParseDate(value,out DateTime? justDate))
				return FallbackPart;

			var result=DispatchByCondition(context
			                       ,columnName
			                       ,filter.Condition
			                       ,justDate);
			return result;
		}

		#endregion

		#region Instance Members

		protected virtual string DispatchByCondition(QueryBuilderContext context
		                                     ,string              columnName
		                                     ,Condition           condition
		                                     ,DateTime?           justDate){
			// Each supported condition maps to one builder. CanCreateQueryPart already limits the
			// input to these six, so the default only serves direct or derived callers.
			switch(condition){
			case Condition.Equal: return MinuteWindowBetween(context,columnName,justDate);
			case Condition.NotEqual: return MinuteWindowNotBetween(context,columnName,justDate);
			case Condition.GreaterOrEqual: return GreaterOrEqualCutoff(context,columnName,justDate);
			case Condition.LessOrEqual: return LessOrEqualCutoff(context,columnName,justDate);
			case Condition.LessThan: return LessThanCutoff(context,columnName,justDate);
			case Condition.GreaterThan: return GreaterThanCutoff(context,columnName,justDate);
			default: return MoveToNextRule;
			}
		}

		/// <summary>
		/// Example: 10:42:37 becomes 10:42:00, and the window ends at 10:43:00. SQL BETWEEN is
		/// inclusive at both ends, so a stored value of exactly 10:43:00 also matches.
		/// </summary>
		protected virtual string MinuteWindowBetween(QueryBuilderContext context
		                                     ,string              columnName
		                                     ,DateTime?           date){
			// Through CreateQueryPart the date always has a value, because TryParseDate returned
			// true; the check only matters for direct callers.
			if(!date.HasValue)
				return Empty;

			var dateTimeValue=date.Value;
			// TryParseDate has already removed the seconds; removing them again covers callers
			// that pass an untrimmed date. Only whole seconds are subtracted, so any fractional
			// second stays.
			var result=dateTimeValue.AddSeconds(-dateTimeValue.Second);
			var dateTo=result.AddMinutes(1);
			var paramA=context.CreateParameter(result);
			var paramB=context.CreateParameter(dateTo);
			return $"{columnName} BETWEEN {paramA} AND {paramB}";
		}
		/// <summary>
		/// Uses the same two bounds as MinuteWindowBetween. Rows with a NULL column match neither
		/// clause, because comparisons with NULL are unknown in SQL.
		/// </summary>
		protected virtual string MinuteWindowNotBetween(QueryBuilderContext context
		                                     ,string              columnName
		                                     ,DateTime?           date){
			if(!date.HasValue)
				return Empty;

			var dateTimeValue=date.Value;
			var result=dateTimeValue.AddSeconds(-dateTimeValue.Second);
			var dateTo=result.AddMinutes(1);
			var paramA=context.CreateParameter(result);
			var paramB=context.CreateParameter(dateTo);
			return $"{columnName} NOT BETWEEN {paramA} AND {paramB}";
		}

		/// <summary>
		/// Example: 10:42:37 gives a cutoff of 10:43:00. Rows anywhere in minute 10:42 are
		/// excluded, and only later minutes match.
		/// </summary>
		protected virtual string GreaterThanCutoff(QueryBuilderContext context
		                                     ,string              columnName
		                                     ,DateTime?           date){
			if(!date.HasValue)
				return Empty;

			var dateTimeValue=date.Value;
			var result=dateTimeValue.AddSeconds(-dateTimeValue.Second);
			result=result.AddMinutes(1);
			var paramA=context.CreateParameter(result);
			return $"{columnName} > {paramA}";
		}
		/// <summary>
		/// The cutoff is the start of the given minute, so 10:42:37 matches everything from
		/// 10:42:00 onward.
		/// </summary>
		protected virtual string GreaterOrEqualCutoff(QueryBuilderContext context
		                                     ,string              columnName
		                                     ,DateTime?           date){
			if(!date.HasValue)
				return Empty;

			var dateTimeValue=date.Value;
			var result=dateTimeValue.AddSeconds(-dateTimeValue.Second);
			var paramA=context.CreateParameter(result);
			return $"{columnName} >= {paramA}";
		}

		/// <summary>
		/// The cutoff is the start of the given minute, so 10:42:37 matches only rows before
		/// 10:42:00.
		/// </summary>
		protected virtual string LessThanCutoff(QueryBuilderContext context
		                                     ,string              columnName
		                                     ,DateTime?           date){
			if(!date.HasValue)
				return Empty;

			var dateTimeValue=date.Value;
			var result=dateTimeValue.AddSeconds(-dateTimeValue.Second);
			var paramA=context.CreateParameter(result);
			return $"{columnName} < {paramA}";
		}
		/// <summary>
		/// The cutoff is the start of the next minute, so all of 10:42 is included; this is the
		/// complement of GreaterThanCutoff.
		/// </summary>
		protected virtual string LessOrEqualCutoff(QueryBuilderContext context
		                                     ,string              columnName
		                                     ,DateTime?           date){
			if(!date.HasValue)
				return Empty;

			var dateTimeValue=date.Value;
			var result=dateTimeValue.AddSeconds(-dateTimeValue.Second);
			result=result.AddMinutes(1);
			var paramA=context.CreateParameter(result);
			return $"{columnName} <= {paramA}";
		}


		/// <summary>
		/// Returns false for null, empty or unparseable text and leaves justDate null.
		/// DateTime.TryParse uses the current culture, so the accepted formats depend on it.
		/// </summary>
		protected virtual bool TryParseDate(string value,out DateTime? justDate){
			if(string.IsNullOrEmpty(value)){
				justDate=default;
				return false;
			}
			if(DateTime.TryParse(value,out DateTime dateTime)){
				dateTime=dateTime.AddSeconds(-dateTime.Second);
				justDate=dateTime;
				return true;
			}

			justDate=default;
			return false;
		}

		#region Fields

		/// <summary>
		/// A sorted set is used only for lookup; its order does not affect the SQL.
		/// </summary>
		protected readonly ISet<Condition> SupportedConditions=new SortedSet<Condition>(){
			 Condition.Equal
			,Condition.NotEqual
			,Condition.GreaterThan
			,Condition.GreaterOrEqual
			,Condition.LessThan
			,Condition.LessOrEqual
		};

		/// <summary>
		/// Only these columns are claimed. A new date column must be added here, or
		/// CanCreateQueryPart rejects it.
		/// </summary>
		protected readonly ISet<ColumnsTypes> SupportedColumns=new SortedSet<ColumnsTypes>(){
			 ColumnsTypes.LastCallHomeTime
			,ColumnsTypes.LastOSDate
			,ColumnsTypes.LastStatisticsQueryTime
			,ColumnsTypes.LastTraceQueryTime
			,ColumnsTypes.LastRemoteControlQueryTime
			,ColumnsTypes.LastLittleWatchdogQueryTime
			,ColumnsTypes.LastStatusReceived
			,ColumnsTypes.EnrollmentDate
			,ColumnsTypes.LastFirmwareUpdateTime
			,ColumnsTypes.LastLogQueryTime
			,ColumnsTypes.LastConfigurationQueryTime
			,ColumnsTypes.LastAlertTime
			,ColumnsTypes.LastCounterQueryTime
		};

		#endregion

		#endregion

		#endregion

		#region Service Methods

		#endregion

		#region Inner classes

		#endregion
	}
}
