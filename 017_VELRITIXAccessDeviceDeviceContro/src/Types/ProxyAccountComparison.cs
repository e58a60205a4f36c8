using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// Use proxy account algorithm for compare two proxy account collections.
    /// </summary>
    public sealed class ProxyAccountComparison : List<ProxyAccount>
    {
        /// <summary>
        /// Call API Comparison class to compare two Proxy Account object collections
        /// </summary>
        /// <param name="firstCollection">First param list collection</param>
        /// <param name="secondCollection">Second param list collection</param>
        /// <returns>return true if Proxy account is successfully compared</returns>
        public static bool Compare(IList firstCollection, IList secondCollection)
        {
            // Elements are matched through Contains, which uses ProxyAccount.Equals. The second
            // collection must be non-null; an empty one equals only an empty first collection.
            if (secondCollection.Count > 0 && !firstCollection.Contains(secondCollection[0]))
            {
                return false;
            }

            if (firstCollection.Count != secondCollection.Count)
            {
                return false;
            }

            foreach (object account in secondCollection)
            {
                if (!firstCollection.Contains(account))
                {
                    return false;
                }
            }

            foreach (object account in firstCollection)
            {
                if (!secondCollection.Contains(account))
                {
                    return false;
                }
            }

            // A true result means both collections hold the same accounts.
            return true;
        }
    }
}
