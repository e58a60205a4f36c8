/*
 * Base for objects that say how to compare, print and parse the values of a group of tracked
 * properties; subclasses list the properties and supply a comparer and a converter, and the public
 * methods here forward to them.
 */
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Abstract
{
    public abstract class TrackedPropertyDescriptor : IComparer
    {
        public abstract IEnumerable<TrackedProperty> TrackedProperties { get; }

        /// <summary>
        /// A comparer is requested on every call, so subclasses can hand back a new instance each
        /// time and keep no state.
        /// </summary>
        public int Compare(object x, object y)
        {
            return GetComparer().Compare(x, y);
        }

        protected abstract IComparer GetComparer();

        public string ConvertToString(object value)
        {
            return GetValueConverter().ConvertToString(value);
        }

        public object ConvertFromString(string value)
        {
            return GetValueConverter().ConvertFromString(value);
        }

        protected abstract IPropertyValueConverter GetValueConverter();
    }

}
