using System.Collections;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Comparators
{
    /// <summary>
    /// Compares both operands as doubles, so mixed numeric types and numeric strings order by
    /// value.
    /// </summary>
    internal class NumericComparator : IComparer
    {
        public int Compare(object? x, object? y)
        {
            double a = Convert.ToDouble(x);
            double b = Convert.ToDouble(y);
            return a.CompareTo(b);
        }
    }
}
