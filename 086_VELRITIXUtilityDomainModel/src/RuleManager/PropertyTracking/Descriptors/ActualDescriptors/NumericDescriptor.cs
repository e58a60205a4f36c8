using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Abstract;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Comparators;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.ActualDescriptors
{
    /// <summary>
    /// Describes the tracked properties whose values are compared as numbers.
    /// </summary>
    public class NumericDescriptor : TrackedPropertyDescriptor
    {
        /// <summary>
        /// The toner levels, predicted exchange days, counters and toner percentages: values compared as numbers.
        /// </summary>
        public override IEnumerable<TrackedProperty> TrackedProperties => new[]
            {
                TrackedProperty.BlackCartridge,
                TrackedProperty.CyanCartridge,
                TrackedProperty.MagentaCartridge,
                TrackedProperty.YellowCartridge,
                TrackedProperty.BlackCartridge2,
                TrackedProperty.CyanCartridge2,
                TrackedProperty.MagentaCartridge2,
                TrackedProperty.YellowCartridge2,
                TrackedProperty.BlackCartridgeExchDay,
                TrackedProperty.CyanCartridgeExchDay,
                TrackedProperty.MagentaCartridgeExchDay,
                TrackedProperty.YellowCartridgeExchDay,
                TrackedProperty.BlackCartridge2ExchDay,
                TrackedProperty.CyanCartridge2ExchDay,
                TrackedProperty.MagentaCartridge2ExchDay,
                TrackedProperty.YellowCartridge2ExchDay,
                TrackedProperty.TotalTotalCounter,
                TrackedProperty.TotalBlackWhiteCounter,
                TrackedProperty.TotalCopierPagesCounter,
                TrackedProperty.TotalFullColorCounter,
                TrackedProperty.TotalSingleColorCounter,
                TrackedProperty.TotalPrintedPagesCounter,
                TrackedProperty.TotalScannedPagesCounter,
                TrackedProperty.DeviceCounter,
                TrackedProperty.TonerCyanPercentage,
                TrackedProperty.TonerBlackPercentage,
                TrackedProperty.TonerMagentaPercentage,
                TrackedProperty.TonerYellowPercentage
            };

        /// <summary>
        /// Numeric order matters here: compared as text, "9" sorts after "10" because '9' is
        /// greater than '1', while converted to doubles 9 is less than 10 and the result is -1.
        /// </summary>
        protected override IComparer GetComparer()
        {
            return new NumericComparator();
        }

        protected override IPropertyValueConverter GetValueConverter()
        {
            return new GenericConverter();
        }
    }
}
