/*
 * A generic rule for one integer-coded column backed by an enum T. It accepts only Equal and
 * NotEqual and emits LIKE or NOT LIKE against a parameter that holds the value's numeric code.
 * ToCode reads the value as an integer first, then as a name of T, and falls back to -100. Derived
 * rules override LikeClause or NotLikeClause to handle particular codes and reuse ToCode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using VELRITIX.DataAccess.Data.Device.QueryBuilders;
using VELRITIX.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Search;

// ReSharper disable once CheckNamespace
namespace DeviceQueries3
{
	#region Using

	#endregion
	internal class EnumLikeConstraintRule<T>:ConstraintBuildRule
		where T:struct,Enum
	{
		#region Fields

		/// <summary>
		/// Holds the single column given to the constructor; CanCreateQueryPart tests membership
		/// against it.
		/// </summary>
		private readonly ISet<ColumnsTypes> ReferencedColumns;
		#endregion

		#region Constructors

		public EnumLikeConstraintRule(ColumnsTypes column)
			:base(){
			ReferencedColumns=new SortedSet<ColumnsTypes>(){column};
		}

		#endregion

		#region Properties

		#region ConstraintBuildRule

		public override bool CanCreateQueryPart(Filter<SearchColumnTypes> filter){
			var column = filter.Property.GetColumn();
			return ReferencedColumns.Contains(column)
				&& SupportedVarcharConditions.Contains(filter.Condition);
		}

		public override string CreateQueryPart(QueryBuilderContext context
			,string columnName
			,Filter<SearchColumnTypes> filter)
		{
			switch (filter.Condition)
			{
				case Condition.Equal:{
					return LikeClause(context,columnName,filter.Value);
				}
				case  Condition.NotEqual:{
					return NotLikeClause(context,columnName,filter.Value);
				}
				// CanCreateQueryPart already limits conditions to Equal and NotEqual; any other
				// condition is passed on.
				default: return MoveToNextRule;
			}
		}

		#endregion

		#region Instance Members

		protected virtual string LikeClause(QueryBuilderContext context
			,string columnName
			,string value){
			IDbDataParameter paramA=context.GetOrCreateParameter(ToCode(value));

			return $"{columnName} LIKE {paramA}";
		}

		protected virtual string NotLikeClause(QueryBuilderContext context,string columnName,string value)
		{
			IDbDataParameter paramA=context.GetOrCreateParameter(ToCode(value));

			// The IS NULL branch counts rows with a NULL column as not equal, since NOT LIKE alone
			// would drop them.
			return $"{columnName} IS NULL OR {columnName} NOT LIKE {paramA}";
		}

		#region Fields
		private static readonly ISet<Condition> SupportedVarcharConditions=new SortedSet<Condition>(){
			 Condition.Equal
			,Condition.NotEqual
		};
		#endregion

		/// <summary>
		/// Example: "3" gives 3 directly, and a name of T gives its underlying value. Null or "abc"
		/// gives -100. Enum.TryParse here is case-sensitive and also accepts comma-separated names.
		/// </summary>
		protected int ToCode(string value){
			var parsed=int.TryParse(value,out int result);
			if(parsed)
				return result;
			parsed=Enum.TryParse(value,out T enumValue);
			if(parsed)
				return Convert.ToInt32(enumValue);
			return -100;
		}
		#endregion

		#endregion
	}



}
