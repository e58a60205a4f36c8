/*
 * Compares two untyped lists of FaxServerExtAddressBook, ignoring order. Two nulls match, and a
 * single null fails. If the counts differ, only the second list is walked, and each of its items
 * needs an Equals match in the first. If the counts agree, the first list is walked instead, and
 * the search stops at its first unmatched item. Either way, Equals runs on the first list's item,
 * so that item's null or empty text settings match anything.
 */
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    public sealed class ExternalAddressBookFAXServerComparison : List<FaxServerExtAddressBook>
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
                FaxServerExtAddressBook currentItem = null;
                for (var z = 0; z < secondCollection.Count; z++)
                {
                    var found = false;
                    // An element of another type makes this cast throw InvalidCastException.
                    currentItem = (FaxServerExtAddressBook)secondCollection[z];
                    foreach (FaxServerExtAddressBook current in firstCollection)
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
                    // Duplicates are not tracked: first [A, A] against second [A, B] succeeds
                    // because both A items match the single A.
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
