/*
 * Compares two untyped lists of EnergySavingTimer without regard to order. Both null match, and
 * exactly one null does not. When the counts differ, every item of the second list needs an Equals
 * match in the first. When the counts agree, every item of the first list needs a match in the
 * second, and the first miss ends the search. In both branches the second list's item is the
 * argument to Equals, so its null fields act as wildcards.
 */
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    public sealed class EnergySavingTimerComparison : List<EnergySavingTimer>
    {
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

            var isEqual = true;

            if (firstCollection.Count != secondCollection.Count)
            {
                EnergySavingTimer currentItem = null;
                for (var z = 0; z < secondCollection.Count; z++)
                {
                    var found = false;
                    // Casting to EnergySavingTimer throws InvalidCastException for an element of
                    // any other type.
                    currentItem = (EnergySavingTimer)secondCollection[z];
                    foreach (EnergySavingTimer current in firstCollection)
                    {
                        if (current.Equals(currentItem))
                        {
                            found = true;
                            break;
                        }
                    }
                    isEqual &= found;
                }
            }
            else
            {
                isEqual = true;
                int i, j;
                bool temp;
                for (i = 0; i < firstCollection.Count; i++)
                {
                    temp = false;
                    for (j = 0; j < secondCollection.Count; j++)
                        if (firstCollection[i].Equals(secondCollection[j]))
                        {
                            temp = true;
                            break;
                        }
                    // Matches are not counted, so first [A, A] against second [A, B] passes
                    // because both A items find the A.
                    if (!temp)
                    {
                        isEqual = false;
                        break;
                    }
                }
            }

            return isEqual;
        }
    }
}
