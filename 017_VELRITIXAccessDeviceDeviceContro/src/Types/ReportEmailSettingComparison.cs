using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// List comparison helper. Compare is order-sensitive: element i is checked only against
    /// element i.
    /// </summary>
    public sealed class ReportEmailSettingComparison : List<ReportEmailSetting>
    {
        #region Methods from CollectionHelper class
        /// <summary>
        ///  Compare
        /// </summary>
        /// <param name="list1">list1</param>
        /// <param name="list2">list2</param>
        /// <returns>true/false</returns>
        public static bool Compare(IList list1, IList list2)
        {
            //  If both are null then it is equal
            if (list1 == null && list2 == null)
                return true;

            //  If at least one is null then they are not equal
            if (list1 == null || list2 == null)
                return false;

            //  Both are not null
            //  Check length first
            if (list1.Count != list2.Count)
                return false;

            bool result = true;

            // Elements are compared pairwise by their own Equals. A null element in list1 throws.
            // The loop stops at the first mismatch.
            for (int i = 0; i < list1.Count; i++)
            {
                if (!list1[i].Equals(list2[i]))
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
