/*
 * Compares two lists of SearchSetting as unordered collections, using SearchSetting.Equals with
 * the first list's item as the receiver. When the counts are equal, every item of the first list
 * must match some item of the second. When they differ, every item of the second list must be
 * matched by some item of the first. A match is not used up, so one item can match several.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    /// <summary>
    ///  SearchSetting Helper class
    /// </summary>
    public sealed class SearchSettingComparison : List<SearchSetting>
    {
        #region Methods from CollectionHelper class

        /// <summary>
        /// Returns true if both lists have the same content
        /// </summary>
        /// <param name="firstCollection">first collection</param>
        /// <param name="secondCollection">second collection</param>
        /// <returns>true/false</returns>
        public static bool Compare(IList firstCollection, IList secondCollection)
        {                        
            // Two null lists count as equal, and one null list makes them unequal.
            if (firstCollection == null && secondCollection == null)
                return true;
                       
            if (firstCollection == null || secondCollection == null)
                return false;            

            bool result = true;

            // Example: the first list holds A, B, C and the second holds B, C. The result is true,
            // because each item of the second finds a match in the first.
            if (firstCollection.Count != secondCollection.Count)
            {
                SearchSetting element = null;

                for (int i = 0; i < secondCollection.Count; i++)
                {
                    bool isFind = false;
                    // The cast throws InvalidCastException if the second list holds anything that
                    // is not a SearchSetting.
                    element = (SearchSetting)secondCollection[i];

                    foreach (SearchSetting target in firstCollection)
                    {
                        if (target.Equals(element))
                        {
                            isFind = true;
                            break;
                        }
                    }
                    // The loop keeps scanning after a miss, but one false is enough to make the
                    // result false.
                    result &= isFind;
                }
                return result;
            }
            
            result = true;

            // With equal counts, duplicates are not checked one for one. A, A against A, B returns
            // true because both A's find A. Two empty lists return true.
            for (int i = 0; i < firstCollection.Count; i++)
            {
                bool isFind = false;
                for (int j = 0; j < secondCollection.Count; j++)
                {
                    if (firstCollection[i].Equals(secondCollection[j]))
                    {
                        isFind = true;
                        break;
                    }
                }
                if (!isFind)
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        #endregion
    }
}
