/*
 * Decides whether two lists of IPv4 or IPv6 filters hold matching entries. It checks nulls and
 * counts first, then matches items regardless of position. When ThinPrint is unsupported, it first
 * sets that flag to false on both sides.
 */
namespace VELRITIX.AccessDevice.DeviceController.Types
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Comparison class of IPv4Filter objects
    /// </summary>
    public sealed class IPSv4FilterComparison : List<IPv4Filter>
    {
        /// <summary>
        /// Compare 2 IPv4Filter collections
        /// </summary>
        /// <param name="firstCollection">First argument</param>
        /// <param name="secondCollection">Second argument</param>
        /// <param name="isThinPrintSupported">Is thinprint supported</param>
        /// <returns>Returns true if collections are equal, false if collections are different</returns>
        public static bool Compare(IList firstCollection, IList secondCollection, bool isThinPrintSupported)
        {
            // Two null lists count as equal, but a null list never equals a non-null one.
            if (firstCollection == null && secondCollection == null)
            {
                return true;
            }
            else
            {
                if (firstCollection == null || secondCollection == null)
                {
                    return false;
                }

                // Lists of different lengths fail at once; for example, 3 filters against 2
                // returns false before any item is examined.
                if (firstCollection.Count != secondCollection.Count)
                {
                    return false;
                }

                // This clears THINPRINT on every IPv4Filter and IPv6Filter in both lists, so the
                // caller's own objects are changed and the flag no longer affects matching.
                if (!isThinPrintSupported)
                {
                    for (int index = 0; index < firstCollection.Count; index++)
                    {
                        if (firstCollection[index] is IPv4Filter)
                        {
                            (firstCollection[index] as IPv4Filter).THINPRINT = false;
                        }

                        if (secondCollection[index] is IPv4Filter)
                        {
                            (secondCollection[index] as IPv4Filter).THINPRINT = false;
                        }

                        if (firstCollection[index] is IPv6Filter)
                        {
                            (firstCollection[index] as IPv6Filter).THINPRINT = false;
                        }

                        if (secondCollection[index] is IPv6Filter)
                        {
                            (secondCollection[index] as IPv6Filter).THINPRINT = false;
                        }
                    }
                }

                // Every item of the second list must be found in the first through Contains, which
                // relies on the filters' Equals overrides.
                for (int index = 0; index < firstCollection.Count; index++)
                {
                    if (!firstCollection.Contains(secondCollection[index]))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
