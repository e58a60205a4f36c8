namespace VELRITIX.AccessDevice.DeviceController.Types
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Collection of IPSec rules with a comparison helper.
    /// </summary>
    public sealed class IPSecRuleComparison : List<IPSecRule>
    {
        /// <summary>
        /// Comparison method for two collections of IPSec rules. Collections with a different count are not equal.
        /// </summary>
        /// <param name="firstCollection">First collection.</param>
        /// <param name="secondCollection">Second collection.</param>
        /// <returns>Return true if they are equal</returns>
        public static bool Compare(System.Collections.IList firstCollection, System.Collections.IList secondCollection)
        {
            if (firstCollection == null && secondCollection == null)
            {
                return true;
            }

            if (firstCollection == null || secondCollection == null)
            {
                return false;
            }

            bool retVal = true;

            if (firstCollection.Count != secondCollection.Count)
            {
                return false;
            }

            for (int i = 0; i < firstCollection.Count; i++)
            {
                // A null item in the first collection throws here. The result follows the first
                // item's Equals, which for lenient types may differ from the reverse comparison.
                if (!firstCollection[i].Equals(secondCollection[i]))
                {
                    retVal = false;
                    break;
                }
            }

            return retVal;
        }
    }
}
