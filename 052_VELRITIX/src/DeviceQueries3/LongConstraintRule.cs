/*
 * Builds numeric SQL conditions from filters whose value is a 64-bit integer. CanCreateQueryPart
 * looks only at the condition, so any column with a numeric condition is claimed. CreateQueryPart
 * sends the In condition to a range path that expects "min-max" text. Other values are parsed with
 * TryParseLong and dispatched to one clause builder per condition, which binds the number as a
 * parameter. Equality uses LIKE, and inequality uses NOT LIKE and also matches NULL rows.
 */
using System.Collections.Generic;
using System.Data;
using VELRITIX.DataAccess.Data.Device.QueryBuilders;
using VELRITIX.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Search;

namespace DeviceQueries3
{
   internal class LongConstraintRule : ConstraintBuildRule
   {
      #region ConstraintBuildRule members

      /// <summary>
      /// Returned for empty or non-numeric values; virtual, so a derived rule can choose another
      /// result.
      /// </summary>
      public virtual string FallbackClause => MoveToNextRule;

      public override bool CanCreateQueryPart(Filter<SearchColumnTypes> filter)
      {
         // No column check is made; the condition alone decides.
         return NumericConditions.Contains(filter.Condition);
      }

      public override string CreateQueryPart(QueryBuilderContext context,
         string columnName,
         Filter<SearchColumnTypes> filter)
      {
         // In is handled before parsing, because its value is a range rather than a single number.
         if (IsRangeFilter(filter))
         {
            return RangeForCondition(context,columnName,filter.Condition,filter.Value);
         }

         // Null, empty or non-integer text such as "12.5" returns FallbackClause.
         if (!TryParseLong(filter.Value,out long? intValue))
         {
            return FallbackClause;
         }

         string result=DispatchLongCondition(context,
            columnName,
            filter.Condition,
            intValue);

         return result;
      }
      #endregion

      #region Service members
      protected virtual string DispatchLongCondition(QueryBuilderContext context
                                          ,string columnName
                                          ,Condition condition
                                          ,long? value)
      {
         // Each of the six comparison conditions maps to one builder. In never reaches this
         // switch, and any other condition is passed on.
         switch (condition)
         {
            case Condition.Equal:
               {
                  return EqualityClause(context,columnName,value);
               }
            case Condition.NotEqual:
               {
                  return InequalityClause(context,columnName,value);
               }
            case Condition.GreaterThan:
               {
                  return GreaterThanClause(context,columnName,value);
               }
            case Condition.GreaterOrEqual:
               {
                  return GreaterOrEqualClause(context,columnName,value);
               }
            case Condition.LessThan:
               {
                  return LessThanClause(context,columnName,value);
               }
            case Condition.LessOrEqual:
               {
                  return LessOrEqualClause(context,columnName,value);
               }
            default:
               {
                  return MoveToNextRule;
               }
         }
      }

      protected virtual string RangeForCondition(
           QueryBuilderContext context
         ,string columnName
         ,Condition condition
         ,string value)
      {
         // Only In is treated as a range; any other condition given here is passed on.
         if (condition==Condition.In)
         {
            return GetInRangeCondition(context,columnName,value);
         }

         return MoveToNextRule;
      }

      protected virtual string EqualityClause(
           QueryBuilderContext context
         ,string columnName
         ,long? value)
      {
         // The value is never null when the call comes from CreateQueryPart, so the IS NULL branch
         // only serves direct or derived callers.
         IDbDataParameter param=context.GetOrCreateParameter(value);

         if (!value.HasValue)
         {
            return $"{columnName} IS NULL OR {columnName} LIKE {param}";
         }

         return $"{columnName} LIKE {param}";
      }

      protected virtual string InequalityClause(QueryBuilderContext context
         ,string columnName
         ,long? value)
      {
         IDbDataParameter param=context.GetOrCreateParameter(value);

         if (!value.HasValue)
         {
            return $"{columnName} IS NOT NULL AND {columnName} NOT LIKE {param}";
         }

         // Rows with a NULL column are included, because NOT LIKE alone gives no match for them.
         return $"{columnName} IS NULL OR {columnName} NOT LIKE {param}";
      }

      protected virtual string LessThanClause(QueryBuilderContext context
         ,string columnName
         ,long? value)
      {
         IDbDataParameter param=context.GetOrCreateParameter(value);
         return $"{columnName} < {param}";
      }

      protected virtual string LessOrEqualClause(QueryBuilderContext context
         ,string columnName
         ,long? value)
      {
         IDbDataParameter param=context.GetOrCreateParameter(value);
         return $"{columnName} <= {param}";
      }

      protected virtual string GreaterThanClause(QueryBuilderContext context
                                                      ,string columnName
                                                      ,long? value)
      {
         IDbDataParameter param=context.GetOrCreateParameter(value);
         return $"{columnName} > {param}";
      }

      protected virtual string GreaterOrEqualClause(QueryBuilderContext context
         ,string columnName
         ,long? value)
      {
         IDbDataParameter param=context.GetOrCreateParameter(value);
         return $"{columnName} >= {param}";
      }

      protected bool IsRangeFilter(Filter<SearchColumnTypes> filter)
      {
         return filter.Condition==Condition.In;
      }

      private string GetInRangeCondition(QueryBuilderContext context
         ,string columnName
         ,string rangeValue)
      {
         // Splitting on '-' rejects negative bounds: "-1-5" gives three parts and throws. Bounds
         // are parsed as long, like single values.
         string[] values=rangeValue.Split('-');

         if (values.Length!=2)
         {
            throw new System.ArgumentException("Invalid range value "+rangeValue);
         }

         // Example: " 5 - 20 " gives BETWEEN 5 AND 20, inclusive at both ends. A non-numeric bound
         // such as "a-5" makes long.Parse throw FormatException, and a bound outside the long
         // range throws OverflowException.
         var minSafeValue=long.Parse(values[0].Trim());
         IDbDataParameter paramMin=context.GetOrCreateParameter(minSafeValue);

         var maxSafeValue=long.Parse(values[1].Trim());
         IDbDataParameter paramMax=context.GetOrCreateParameter(maxSafeValue);

         string result=$"{columnName} BETWEEN {paramMin} AND {paramMax}";
         return result;
      }

      /// <summary>
      /// long.TryParse accepts a leading sign and surrounding whitespace, so " -7 " parses to -7.
      /// </summary>
      public virtual bool TryParseLong(string value,out long? safeValue)
      {
         if (string.IsNullOrEmpty(value))
         {
            safeValue=default;

            return false;
         }

         if (long.TryParse(value,out long longValue))
         {
            safeValue=longValue;
            return true;
         }

         safeValue=default;
         return false;
      }

      /// <summary>
      /// Includes In, which CanCreateQueryPart must accept for the range path in CreateQueryPart to
      /// run.
      /// </summary>
      private static readonly ISet<Condition> NumericConditions=new SortedSet<Condition>()
      {
          Condition.Equal
         ,Condition.NotEqual
         ,Condition.LessThan
         ,Condition.LessOrEqual
         ,Condition.GreaterThan
         ,Condition.GreaterOrEqual
         ,Condition.In
      };
      #endregion
   }
}
