/*
 * Ties the single Alert tracked property to AlertComparator and AlertConverter, creating a new
 * instance of each whenever the base class asks.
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
    public class AlertDescriptor : TrackedPropertyDescriptor
    {
        /// <summary>
        /// An iterator that yields just TrackedProperty.Alert; it runs afresh on each enumeration
        /// and nothing is cached.
        /// </summary>
        public override IEnumerable<TrackedProperty> TrackedProperties { get { yield return TrackedProperty.Alert;} }

        protected override IComparer GetComparer()
        {
            return new AlertComparator();
        }

        protected override IPropertyValueConverter GetValueConverter()
        {
            return new AlertConverter();
        }
    }
}
