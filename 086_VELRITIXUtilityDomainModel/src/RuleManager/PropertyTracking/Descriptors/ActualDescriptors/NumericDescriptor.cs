using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Abstract;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Comparators;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.ActualDescriptors
{
    /// <summary>
    /// Has no TrackedProperties override, so this class stays abstract and a subclass must list the
    /// properties.
    /// </summary>
    public class NumericDescriptor : TrackedPropertyDescriptor
    {
        protected override IComparer GetComparer()
        {
            // Compares as numbers, but stores through GenericConverter, so values read back are
            // strings.
            return new NumericComparator();
        }

        protected override IPropertyValueConverter GetValueConverter()
        {
            return new GenericConverter();
        }
    }
}
