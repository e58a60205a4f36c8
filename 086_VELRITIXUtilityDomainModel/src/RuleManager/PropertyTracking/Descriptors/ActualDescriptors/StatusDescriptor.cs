/*
 * Ties the DeviceStatus tracked property to StatusComparator and StatusConverter, so status values
 * are compared by their DeviceStatus enum value after being parsed from their text form.
 */
using System.Collections;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Abstract;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Comparators;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.ActualDescriptors
{
    public class StatusDescriptor : TrackedPropertyDescriptor
    {
        /// <summary>
        /// Yields only DeviceStatus; the iterator runs afresh on every enumeration.
        /// </summary>
        public override IEnumerable<TrackedProperty> TrackedProperties { get { yield return TrackedProperty.DeviceStatus;}}
        /// <summary>
        /// A new comparer per call, since the base class asks for one on each comparison.
        /// </summary>
        protected override IComparer GetComparer()
        {
            return new StatusComparator();
        }

        protected override IPropertyValueConverter GetValueConverter()
        {
            return new StatusConverter();
        }
    }
}
