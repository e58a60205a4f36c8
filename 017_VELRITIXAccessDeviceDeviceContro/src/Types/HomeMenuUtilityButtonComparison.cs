/*
 * Compares two lists of utility buttons without regard to order, and joins a sequence into
 * comma-separated text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    public sealed class HomeMenuUtilityButtonComparison
    {
        /// <summary>
        /// Two nulls match and a single null fails. Unequal counts fail at once. Otherwise each
        /// element of the first list must be found through IList.Contains, which does not count
        /// duplicates: ["HELP", "HELP"] against ["HELP", "STATUS"] gives true.
        /// </summary>
        public static bool Compare(IList firstCollection, IList secondCollection)
        {
            if (firstCollection is null && secondCollection is null)
            {
                return true;
            }

            if (firstCollection is null || secondCollection is null)
            {
                return false;
            }

            var isEqual = firstCollection.Count == secondCollection.Count;

            if (isEqual)
            {
                foreach (var element in firstCollection)
                {
                    var isContain = secondCollection.Contains(element);
                    isEqual &= isContain;
                }
            }

            return isEqual;
        }

        /// <summary>
        /// Example: ["STATUS", "HELP"] gives "STATUS, HELP". The last ", " is removed only when
        /// there are items, so an empty sequence gives "".
        /// </summary>
        public static string GetEnumeratedItemsString(IEnumerable<object> enumerable)
        {
            object[] items = enumerable.ToArray<object>();

            StringBuilder result = new StringBuilder();
            foreach (var item in items)
            {
                result.AppendFormat("{0}{1}", item, ", ");
            }

            if (items.Any<object>())
            {
                result.Remove(result.Length - ", ".Length, ", ".Length);
            }

            return result.ToString();
        }
    }
}
