/*
 * Compares two untyped lists of ExtAddressBook without regard to order. Both null match, and
 * exactly one null does not. With different counts, each item of the second list must have an
 * Equals match in the first. With equal counts, each item of the first must have one in the
 * second, and the first miss stops the search. In both branches Equals is called on the first
 * list's item, so that item's blank text fields act as wildcards.
 */
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    public sealed class ExternalAddressBookComparison : List<ExtAddressBook>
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
                ExtAddressBook currentItem = null;
                for (var z = 0; z < secondCollection.Count; z++)
                {
                    var found = false;
                    // Casting throws InvalidCastException for an element that is not an
                    // ExtAddressBook.
                    currentItem = (ExtAddressBook)secondCollection[z];
                    foreach (ExtAddressBook current in firstCollection)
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
                    // because each A finds the same A.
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
