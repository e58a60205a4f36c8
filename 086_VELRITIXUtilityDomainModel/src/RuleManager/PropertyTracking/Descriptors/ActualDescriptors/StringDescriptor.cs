using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Abstract;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Comparators;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.ActualDescriptors
{
    /// <summary>
    /// Left abstract, so subclasses supply TrackedProperties.
    /// </summary>
    public class StringDescriptor : TrackedPropertyDescriptor
    {
        protected override IComparer GetComparer()
        {
            // Uses the current culture, so "ABC" and "abc" compare as equal and no change is
            // reported.
            return new CaseInsensitiveComparer();
        }

        protected override IPropertyValueConverter GetValueConverter()
        {
            return new GenericConverter();
        }
    }
}
