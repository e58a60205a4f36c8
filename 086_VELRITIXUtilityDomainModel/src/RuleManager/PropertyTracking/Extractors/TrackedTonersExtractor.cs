/*
 * Maps each level and predicted exchange day of a Toners object to a tracked property, for two
 * sets of four colour cartridges. The base extractor uses this map to compare an old and a new
 * Toners and report each changed value as a pair of strings.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Extractors.Abstract;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Extractors
{
    /// <summary>
    /// Class <tt>TrackedTonersExtractor</tt> knows about Toners properties we can extract
    /// </summary>
    public class TrackedTonersExtractor : TrackedPropertiesExtractor<Toners>
    {
        /// <summary>
        /// Called once per ExtractChangedProperties call. The base skips any key the descriptor
        /// factory has no descriptor for, and reports a key only when its new value is non-null and
        /// differs from the old one.
        /// </summary>
        protected override IDictionary<TrackedProperty, PropertyValueExtractor> GetTrackedPropertiesCanExtract()
        {
            // A new dictionary is built on each call. Each lambda reads one member and returns it
            // as object for the descriptor to compare and convert. A repeated key here would make
            // the initializer throw ArgumentException.
            return new Dictionary<TrackedProperty, PropertyValueExtractor>
                   {
                       {TrackedProperty.BlackCartridge,                  i => i.Black},
                       {TrackedProperty.MagentaCartridge,                i => i.Magenta},
                       {TrackedProperty.CyanCartridge,                   i => i.Cyan},
                       {TrackedProperty.YellowCartridge,                 i => i.Yellow},
                       {TrackedProperty.BlackCartridge2,                 i => i.Black2},
                       {TrackedProperty.MagentaCartridge2,               i => i.Magenta2},
                       {TrackedProperty.CyanCartridge2,                  i => i.Cyan2},
                       {TrackedProperty.YellowCartridge2,                i => i.Yellow2},

                       {TrackedProperty.BlackCartridgeExchDay,           i => i.BlackExchangePredictedDay},
                       {TrackedProperty.MagentaCartridgeExchDay,         i => i.MagentaExchangePredictedDay},
                       {TrackedProperty.CyanCartridgeExchDay,            i => i.CyanExchangePredictedDay},
                       {TrackedProperty.YellowCartridgeExchDay,          i => i.YellowExchangePredictedDay},
                       {TrackedProperty.BlackCartridge2ExchDay,          i => i.Black2ExchangePredictedDay},
                       {TrackedProperty.MagentaCartridge2ExchDay,        i => i.Magenta2ExchangePredictedDay},
                       {TrackedProperty.CyanCartridge2ExchDay,           i => i.Cyan2ExchangePredictedDay},
                       {TrackedProperty.YellowCartridge2ExchDay,         i => i.Yellow2ExchangePredictedDay},
                   };
        }
    }
}
