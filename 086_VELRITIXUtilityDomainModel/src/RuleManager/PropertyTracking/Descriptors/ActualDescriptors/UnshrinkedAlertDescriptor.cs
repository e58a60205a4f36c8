/*
 * Ties the UnshrinkedAlert tracked property to UnshrinkedAlertComparator and
 * UnshrinkedAlertConverter, which treat the device's alert list as a sequence of decoded alerts in
 * JSON form instead of merging it into one combined flag value as AlertDescriptor does.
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
    public class UnshrinkedAlertDescriptor : TrackedPropertyDescriptor
    {
        /// <summary>
        /// Yields only UnshrinkedAlert, afresh on every enumeration.
        /// </summary>
        public override IEnumerable<TrackedProperty> TrackedProperties { get { yield return TrackedProperty.UnshrinkedAlert; } }

        protected override IComparer GetComparer()
        {
            return new UnshrinkedAlertComparator();
        }

        protected override IPropertyValueConverter GetValueConverter()
        {
            return new UnshrinkedAlertConverter();
        }
    }
}
