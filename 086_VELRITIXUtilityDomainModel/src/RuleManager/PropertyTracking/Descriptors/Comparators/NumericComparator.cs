using System;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Comparators
{
    /// <summary>
    /// Compares any numeric or numeric text values as doubles. Null becomes 0.
    /// </summary>
    internal class NumericComparator : IComparer
    {
        public int Compare(object x, object y)
        {
            // Text is parsed with the current culture, and text that is not a number throws
            // FormatException.
            double valueX = Convert.ToDouble(x);
            double valueY = Convert.ToDouble(y);
            return valueX.CompareTo(valueY);
        }
    }
}
