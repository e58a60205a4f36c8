/*
 * Keeps the home menu's main functionality items as a list, together with a total count that
 * starts at 40 and an optional list of strings. It can be built from any untyped sequence, keeping
 * only items of the right type. Compare looks only at registered items: the registered counts must
 * match, and every registered item of the first collection needs an Equals match, by type, name
 * and id, in the second. ToString joins the items as bracketed text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    public sealed class FunctionalityItemCollection : List<HomeMenuMainFunctionalityAreaItem>
    {
        public const int OriginalMaximumNumber = 40;

        /// <summary>
        /// Starts at OriginalMaximumNumber (40) until set, and is not tied to the list's own Count.
        /// </summary>
        private int _totalCount = OriginalMaximumNumber;
        public int TotalCount
        {
            get { return _totalCount; }
            set { _totalCount = value; }
        }

        /// <summary>
        /// No constructor sets it, so it stays null until assigned.
        /// </summary>
        private List<string> _isFieryAvailable;
        public List<string> IsFieryAvailable
        {
            get { return _isFieryAvailable; }
            set { _isFieryAvailable = value; }
        }

        public FunctionalityItemCollection()
        {
        }

        public FunctionalityItemCollection(IEnumerable list)
        {
            Clear();
            if (list != null)
            {
                // Null elements and elements of other types are skipped, so the collection can be
                // shorter than the input.
                foreach (object item in list)
                {
                    HomeMenuMainFunctionalityAreaItem itemAsHomeMenuMainFunctionalityAreaItem = item as HomeMenuMainFunctionalityAreaItem;
                    if (itemAsHomeMenuMainFunctionalityAreaItem != null)
                    {
                        Add(itemAsHomeMenuMainFunctionalityAreaItem);
                    }
                }
            }
        }

        /// <summary>
        /// A cast from an ArrayList runs the filtering constructor above.
        /// </summary>
        public static explicit operator FunctionalityItemCollection(ArrayList list)
        {
            return new FunctionalityItemCollection(list);
        }

        public List<HomeMenuMainFunctionalityAreaItem> GetRegisteredItems()
        {
            // Keeps list order and drops every item whose Registered is false.
            return this.Where<HomeMenuMainFunctionalityAreaItem>(r => r.Registered).ToList<HomeMenuMainFunctionalityAreaItem>();
        }

        public static bool Compare(FunctionalityItemCollection firstCollection, FunctionalityItemCollection secondCollection)
        {
            if (firstCollection is null && secondCollection is null)
            {
                return true;
            }

            if (firstCollection is null || secondCollection is null)
            {
                return false;
            }

            bool isValid = true;

            var firstRegisteredItems = firstCollection.GetRegisteredItems();
            var secondRegisteredItems = secondCollection.GetRegisteredItems();

            // Unregistered items never affect the result: two collections that differ only by an
            // unregistered item compare equal.
            if (firstRegisteredItems.Count != secondRegisteredItems.Count) {
                return false;
            }

            for (int i = 0; i < firstRegisteredItems.Count; i++)
            {
                bool found = false;
                for (int j = 0; j < secondRegisteredItems.Count; j++)
                {
                    if (firstRegisteredItems[i].Equals(secondRegisteredItems[j]))
                    {
                        found = true;
                    }
                }
                // Matching ignores multiplicity: registered [A, A] against [A, B] passes, because
                // both A items find the A in the second list.
                if (!found)
                {
                    isValid = false;
                    break;
                }
            }

            return isValid;
        }
        
        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            foreach (HomeMenuMainFunctionalityAreaItem item in this)
            {
                result.AppendFormat("[{0}]", item);
                result.Append("; ");
            }            
            // Two items give "[x]; [y]" once the trailing separator is cut. An empty collection
            // yields "".
            if (result.Length > "; ".Length)
            {
                result.Remove(result.Length - "; ".Length, "; ".Length);
            }
            return result.ToString();
        }
    }
}
