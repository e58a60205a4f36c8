/*
 * Builds case-insensitive text conditions with user wildcards. CreateQueryPart lower-cases the
 * value and wraps the column in LOWER(...). DispatchWildcard then splits on "&&" for AND or "||"
 * for OR and recurses per part, converts ? and * to SQL _ and %, and calls one pattern builder per
 * condition. Each builder treats a leading "!" as negation by wrapping its own recursive result in
 * NOT (...), adds the % anchors its condition needs, and binds the final pattern as a parameter.
 * Derived rules override the dispatcher or single builders to change individual cases.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VELRITIX.DataAccess.Data.Device.QueryBuilders;
using VELRITIX.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Search;

namespace DeviceQueries3
{
   internal class WildcardConstraintRule : ConstraintBuildRule
   {
      #region ConstraintBuildRule members
      /// <summary>
      /// Returned when ToLowerCase reports failure. ToLowerCase as defined here always succeeds, so
      /// only an override can reach this.
      /// </summary>
      public virtual string EmptyFallback => MoveToNextRule;

      /// <summary>
      /// Only the condition is checked, so the rule claims any column for these six text
      /// conditions.
      /// </summary>
      public override bool CanCreateQueryPart(Filter<SearchColumnTypes> filter)
      {
         bool canCreate = VarcharConditions.Contains(filter.Condition);

         return canCreate;
      }

      public override string CreateQueryPart(QueryBuilderContext context,
         string columnName,
         Filter<SearchColumnTypes> filter)
      {
         if (!ToLowerCase(filter.Value,out string safeValue))
         {
            return EmptyFallback;
         }

         // Lower-casing both the column and the value makes every comparison ignore case.
         columnName=LowerCaseFunction(columnName);

         string result=DispatchWildcard(context,
            columnName,
            filter.Condition,
            safeValue);

         return result;
      }
      #endregion

      #region Service members
      protected virtual string DispatchWildcard(QueryBuilderContext context
         ,string columnName
         ,Condition condition
         ,string safeValue)
      {
         // "&&" is checked before "||". For example, "a||b&&c" splits into "a||b" and "c", and the
         // first part splits again, giving ((a) OR (b)) AND (c). A null filter value arrives here
         // as null and throws at Contains.
         if (safeValue.Contains("&&"))
         {
            IEnumerable<string> parts=safeValue
               .Split(new[] { "&&" },StringSplitOptions.None)
               .Where(part => !string.IsNullOrWhiteSpace(part))
               .DefaultIfEmpty(string.Empty)
               .Select(part => DispatchWildcard(context,columnName,condition,part.Trim()));

            // Blank parts from input such as "a&&" are dropped. With no parts left, the value is
            // matched as an empty one.
            return "(" + string.Join(") AND (",parts.Where(part => !string.IsNullOrWhiteSpace(part))) + ")";
         }

         // Reached only when no "&&" is present. The parts are joined with OR, and each part may
         // carry its own leading "!".
         if (safeValue.Contains("||"))
         {
            IEnumerable<string> parts=safeValue
               .Split(new[] { "||" },StringSplitOptions.None)
               .Where(part => !string.IsNullOrWhiteSpace(part))
               .DefaultIfEmpty(string.Empty)
               .Select(part => DispatchWildcard(context,columnName,condition,part.Trim()));

            return "(" + string.Join(") OR (",parts.Where(part => !string.IsNullOrWhiteSpace(part))) + ")";
         }

         // Wildcards are translated after splitting, so each part is converted separately. A % or
         // _ typed by the user is not escaped and already acts as a LIKE wildcard.
         safeValue=safeValue.Replace('?','_');
         safeValue=safeValue.Replace('*','%');

         // CanCreateQueryPart admits only the six conditions handled here; any other condition is
         // passed on.
         switch (condition)
         {
            case Condition.Equal:
               {
                  return EqualsPattern(context,
                     columnName,
                     safeValue);
               }
            case Condition.NotEqual:
               {
                  return NotEqualsPattern(context,
                     columnName,
                     safeValue);
               }
            case Condition.StartsWith:
               {
                  return StartsWithPattern(context,
                     columnName,
                     safeValue);
               }
            case Condition.EndsWith:
               {
                  return EndsWithPattern(context,
                     columnName,
                     safeValue);
               }
            case Condition.Contains:
               {
                  return ContainsPattern(context,
                     columnName,
                     safeValue);
               }
            case Condition.NotContains:
               {
                  return NotContainsPattern(context,
                     columnName,
                     safeValue);
               }
            default:
               {
                  return MoveToNextRule;
               }
         }
      }

      protected virtual string StartsWithPattern(QueryBuilderContext context
         ,string columnName
         ,string safeValue)
      {
         // Example: "!abc" becomes NOT (col LIKE 'abc%'). The remainder is trimmed and may start
         // with another "!", which nests a further NOT.
         if (safeValue.StartsWith("!"))
         {
            return "NOT (" 
                        + StartsWithPattern(context,
                           columnName,
                           safeValue.Substring(1).Trim())
                        + ")";
         }

         // Only a trailing % is added; "ab%" is used as it is.
         if (!safeValue.EndsWith("%"))
         {
            safeValue+="%";
         }

         IDbDataParameter parameter=context.GetOrCreateParameter(safeValue);
         string result=$"{columnName} LIKE {parameter}";

         return result;
      }

      protected virtual string ContainsPattern(QueryBuilderContext context
         ,string columnName
         ,string safeValue)
      {
         if (safeValue.StartsWith("!"))
         {
            return "NOT (" 
                        + ContainsPattern(context,
                           columnName,
                           safeValue.Substring(1).Trim())
                        + ")";
         }
         // Both ends get a % unless one is already present, so "ab" becomes "%ab%" and "%ab"
         // becomes "%ab%".
         if (!safeValue.StartsWith("%"))
         {
            safeValue="%"+safeValue;
         }
         if (!safeValue.EndsWith("%"))
         {
            safeValue+="%";
         }

         IDbDataParameter parameter=context.GetOrCreateParameter(safeValue);
         string result=$"{columnName} LIKE {parameter}";

         return result;
      }

      protected virtual string NotContainsPattern(QueryBuilderContext context
         ,string columnName
         ,string safeValue)
      {
         // A leading "!" here yields NOT (IS NULL OR NOT LIKE), which acts as a contains test that
         // also excludes NULL rows.
         if (safeValue.StartsWith("!"))
         {
            return "NOT (" 
                        + NotContainsPattern(context,
                           columnName,
                           safeValue.Substring(1).Trim())
                        + ")";
         }
         if (!safeValue.StartsWith("%"))
         {
            safeValue="%"+safeValue;
         }
         if (!safeValue.EndsWith("%"))
         {
            safeValue+="%";
         }

         IDbDataParameter parameter=context.GetOrCreateParameter(safeValue);
         // Rows with a NULL column count as not containing the text.
         string result=$"{columnName} IS NULL OR {columnName} NOT LIKE {parameter}";

         return result;
      }

      protected virtual string EndsWithPattern(QueryBuilderContext context
         ,string columnName
         ,string safeValue)
      {
         if (safeValue.StartsWith("!"))
         {
            return "NOT (" 
                        + EndsWithPattern(context,
                           columnName,
                           safeValue.Substring(1).Trim())
                        + ")";
         }

         // Example: "log" becomes "%log", so the text must end the value.
         if (!safeValue.StartsWith("%"))
         {
            safeValue="%"+safeValue;
         }

         IDbDataParameter parameter=context.GetOrCreateParameter(safeValue);
         string result=$"{columnName} LIKE {parameter}";

         return result;
      }

      protected virtual string EqualsPattern(QueryBuilderContext context
         ,string columnName
         ,string safeValue)
      {
         if (safeValue.StartsWith("!"))
         {
            return "NOT (" 
                        + EqualsPattern(context,
                           columnName,
                           safeValue.Substring(1).Trim())
                        + ")";
         }

         IDbDataParameter parameter=context.GetOrCreateParameter(safeValue);

         // Without wildcards, LIKE acts as an exact match. An empty value also matches NULL rows,
         // so a blank equality filter finds unset columns.
         if (!string.IsNullOrEmpty(safeValue))
         {
            return $"{columnName} LIKE {parameter}";
         }

         return $"{columnName} IS NULL OR {columnName} LIKE {parameter}";
      }

      protected virtual string NotEqualsPattern(QueryBuilderContext context
         ,string columnName
         ,string safeValue)
      {
         if (safeValue.StartsWith("!"))
         {
            return "NOT (" 
                        + NotEqualsPattern(context,
                           columnName,
                           safeValue.Substring(1).Trim())
                        + ")";
         }

         IDbDataParameter parameter=context.GetOrCreateParameter(safeValue);

         // For a non-empty value, NULL rows count as different. For an empty value, only non-null
         // rows that are not empty are kept.
         if (!string.IsNullOrEmpty(safeValue))
         {
            return $"{columnName} IS NULL OR {columnName} NOT LIKE {parameter}";
         }

         return $"{columnName} IS NOT NULL AND {columnName} NOT LIKE {parameter}";
      }

      /// <summary>
      /// Returns null for a null value and always reports success. ToLower uses the current
      /// culture.
      /// </summary>
      protected virtual bool ToLowerCase(string value,out string safeValue)
      {
         safeValue=value?.ToLower();
         return true;
      }

      /// <summary>
      /// Virtual, so a derived rule can change or drop the function applied to the column.
      /// </summary>
      protected virtual string LowerCaseFunction(string columnName)
      {
         return "LOWER("+columnName+")";
      }

      /// <summary>
      /// These are the conditions handled by DispatchWildcard's switch; adding one here also needs
      /// a case there.
      /// </summary>
      private static readonly ISet<Condition> VarcharConditions=new SortedSet<Condition>()
      {
          Condition.Contains
         ,Condition.NotContains
         ,Condition.StartsWith
         ,Condition.EndsWith
         ,Condition.Equal
         ,Condition.NotEqual
      };
      #endregion
   }
}
