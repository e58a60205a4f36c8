/*
 * Builds SQL conditions for IP-address columns on top of the wildcard text rule. Exact filters go
 * to the inherited equality pattern. InRange and Between filters become a BETWEEN over two
 * addresses, each converted by IpHelper and bound as a parameter. The base CreateQueryPart runs
 * first, so the value arrives lower-cased and the column arrives wrapped in LOWER(...).
 */
using System;
using System.Data;
using DeviceQueries3;
using VELRITIX.DataAccess.Data.Device.QueryBuilders;
using VELRITIX.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Search;

namespace DeviceListQueries
{
   internal sealed class IpRangeRule : WildcardConstraintRule
   {
      #region ConstraintBuildRule members
      /// <summary>
      /// An empty value yields Empty here instead of the base class's MoveToNextRule.
      /// </summary>
      public override string EmptyFallback => Empty;

      /// <summary>
      /// Only these three conditions are claimed, so the base rule's other text conditions, such as
      /// Contains, are left to other rules.
      /// </summary>
      public override bool CanCreateQueryPart(Filter<SearchColumnTypes> filter)
      {
         return filter.Condition==Condition.Exact
            || filter.Condition==Condition.InRange
            || filter.Condition==Condition.Between;
      }
      #endregion

      #region Service members
      /// <summary>
      /// Overriding the dispatcher means the base "&amp;&amp;" and "||" splitting is skipped for
      /// the handled conditions, and a range value reaches GetIpRangeCondition whole.
      /// </summary>
      protected override string DispatchWildcard(QueryBuilderContext context
         ,string columnName
         ,Condition condition
         ,string safeValue)
      {
         if (condition==Condition.InRange || condition==Condition.Between)
         {
            return GetIpRangeCondition(context,columnName,safeValue);
         }

         if (condition==Condition.Exact)
         {
            return EqualsPattern(context,columnName,safeValue);
         }

         return base.DispatchWildcard(context,columnName,condition,safeValue);
      }

      private string GetIpRangeCondition(QueryBuilderContext context
         ,string columnName
         ,string rangeValue)
      {
         string[] values=rangeValue.Split('-');

         if (values.Length!=2)
         {
            throw new ArgumentException("Invalid range value "+rangeValue);
         }

         string minAddress=OBROVIK.Utility.Common.Common.IpHelper.GetConvertedIpAddress(values[0].Trim());
         IDbDataParameter paramMin=context.GetOrCreateParameter(minAddress);

         string maxAddress=OBROVIK.Utility.Common.Common.IpHelper.GetConvertedIpAddress(values[1].Trim());
         IDbDataParameter paramMax=context.GetOrCreateParameter(maxAddress);

         return $"{columnName} BETWEEN {paramMin} AND {paramMax}";
      }
      #endregion
   }
}
