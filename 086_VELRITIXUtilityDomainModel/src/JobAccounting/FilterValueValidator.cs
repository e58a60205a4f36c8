/*
 * Static checks on filter values given as strings: a Yes/No flag, a whole number, or a "low-high"
 * range of whole numbers.
 */
using System;

namespace VELRITIX.Utility.DomainModel.JobAccounting
{
    public static class FilterValueValidator
    {
        public static bool IsValidBool(string value)
        {
            // The match is exact and case-sensitive, so "yes" fails.
            return value == "Yes" || value == "No";
        }
        
        public static bool IsValidLong(string value)
        {
            return long.TryParse(value, out _);
        }
        
        /// <summary>
        /// value must not be null. "10-20" passes and "20-10" fails. "-5-3" splits into three parts
        /// and fails, so a negative bound is never accepted.
        /// </summary>
        public static bool IsValidLongRange(string value)
        {
            var parts = value.Split('-');
            
            if (parts.Length != 2)
            {
                return false;
            }
            
            if (!long.TryParse(parts[0], out var first))
            {
                return false;
            }
            
            if (!long.TryParse(parts[1], out var second))
            {
                return false;
            }
            
            return first <= second;
        }
    }
}
