/*
 * Answers a BEGIN search on the combined counter column by checking whether nine per-function
 * counter columns ending in _r hold a limit. The base rule lower-cases the value, splits it on &&
 * and ||, and routes BEGIN to the overridden clause builder. This class only narrows which filters
 * it accepts and reads the value as yes or no to choose between two fixed clauses.
 */
using System;
using AddressBookSql;
using OBROVIK.Utility.DomainModel.Search;
using VELRITIX.DataAccess.Data.JobAccounting.QueryBuilders;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;

namespace DeviceListQueries
{
    /// <summary>
    /// Builds constraints checking whether the counter limits of an account are set.
    /// </summary>
    internal class PrintCounterConstraintRule : AccountSearchConstraintRule
    {
        /// <summary>
        /// The search value is matched against these member names, not against their numbers.
        /// </summary>
        private enum CounterLimit
        {
            NO = 0,
            YES = 1,
        }

        /// <summary>
        /// A filter is accepted by its column alone, so any condition on CounterAll is taken,
        /// including one outside the base rule's condition set.
        /// </summary>
        public override bool CanCreateQueryPart(Filter<AccountSearchColumnTypes> filter)
        {
            return filter.Property.GetColumn() == AccountColumnsTypes.CounterAll;
        }

        /// <summary>
        /// The column name and the query parameters go unused here, because both clauses are fixed
        /// SQL text. The CASE reads a column value starting with -1 as 0.
        /// </summary>
        protected override string BuildLikeOrNullClause(QueryBuilderContext context, string columnName, string searchValue)
        {
            if (!this.IsCounterLimitEnabled(searchValue))
            {
                // {0} interpolates the literal 0, so every column must be NULL or start with 0.
                // For example, "-1" becomes '0%', which matches.
                return $"(\"print_total_r\" IS NULL OR CASE WHEN \"print_total_r\" LIKE '-1%' THEN '0%' ELSE \"print_total_r\" END LIKE '{0}%') AND\r\n                    (\"print_fullcolor_r\" IS NULL OR CASE WHEN \"print_fullcolor_r\" LIKE '-1%' THEN '0%' ELSE \"print_fullcolor_r\" END LIKE '{0}%') AND\r\n                    (\"print_singlecolor_r\" IS NULL OR CASE WHEN \"print_singlecolor_r\" LIKE '-1%' THEN '0%' ELSE \"print_singlecolor_r\" END LIKE '{0}%') AND\r\n                    (\"copy_total_r\" IS NULL OR CASE WHEN \"copy_total_r\" LIKE '-1%' THEN '0%' ELSE \"copy_total_r\" END LIKE '{0}%') AND\r\n                    (\"copy_fullcolor_r\" IS NULL OR CASE WHEN \"copy_fullcolor_r\" LIKE '-1%' THEN '0%' ELSE \"copy_fullcolor_r\" END LIKE '{0}%') AND\r\n                    (\"copy_singlecolor_r\" IS NULL OR CASE WHEN \"copy_singlecolor_r\" LIKE '-1%' THEN '0%' ELSE \"copy_singlecolor_r\" END LIKE '{0}%') AND\r\n                    (\"scan_total_r\" IS NULL OR CASE WHEN \"scan_total_r\" LIKE '-1%' THEN '0%' ELSE \"scan_total_r\" END LIKE '{0}%') AND\r\n                    (\"scan_other_r\" IS NULL OR CASE WHEN \"scan_other_r\" LIKE '-1%' THEN '0%' ELSE \"scan_other_r\" END LIKE '{0}%') AND\r\n                    (\"fax_transmission_r\" IS NULL OR CASE WHEN \"fax_transmission_r\" LIKE '-1%' THEN '0%' ELSE \"fax_transmission_r\" END LIKE '{0}%')";
            }
            else
            {
                // {1} gives '1%', so this is true when any one column starts with 1, such as "15".
                return $"CASE WHEN \"print_total_r\" LIKE '-1%' THEN '0%' ELSE \"print_total_r\" END LIKE '{1}%' OR \r\n                    CASE WHEN \"print_fullcolor_r\" LIKE '-1%' THEN '0%' ELSE \"print_fullcolor_r\" END LIKE '{1}%' OR \r\n                    CASE WHEN \"print_singlecolor_r\" LIKE '-1%' THEN '0%' ELSE \"print_singlecolor_r\" END LIKE '{1}%' OR \r\n                    CASE WHEN \"copy_total_r\" LIKE '-1%' THEN '0%' ELSE \"copy_total_r\" END LIKE '{1}%' OR \r\n                    CASE WHEN \"copy_fullcolor_r\" LIKE '-1%' THEN '0%' ELSE \"copy_fullcolor_r\" END LIKE '{1}%' OR \r\n                    CASE WHEN \"copy_singlecolor_r\" LIKE '-1%' THEN '0%' ELSE \"copy_singlecolor_r\" END LIKE '{1}%' OR \r\n                    CASE WHEN \"scan_total_r\" LIKE '-1%' THEN '0%' ELSE \"scan_total_r\" END LIKE '{1}%' OR \r\n                    CASE WHEN \"scan_other_r\" LIKE '-1%' THEN '0%' ELSE \"scan_other_r\" END LIKE '{1}%' OR \r\n                    CASE WHEN \"fax_transmission_r\" LIKE '-1%' THEN '0%' ELSE \"fax_transmission_r\" END LIKE '{1}%'";
            }
        }

        /// <summary>
        /// Returns true only for yes in any letter case; null, empty, no or other text select the
        /// no-limit clause. ToUpper comes first because Enum.IsDefined matches names exactly.
        /// </summary>
        private bool IsCounterLimitEnabled(string key)
        {
            if (!string.IsNullOrEmpty(key) && Enum.IsDefined(typeof(CounterLimit), key.ToUpper()))
            {
                return CounterLimit.YES.ToString().Equals(key.ToUpper());
            }
            return false;
        }
    }
}
