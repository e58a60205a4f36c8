/*
 * Maps each of seven device counter totals to its own tracked property, with each delegate reading
 * one member of the DeviceCounters object it is given. The map is built afresh on every call. The
 * rule checker factory assigns all seven of these properties the IncreasingNumberRuleChecker.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Extractors.Abstract;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Extractors
{
    public class TrackedCountersExtractor : TrackedPropertiesExtractor<DeviceCounters>
    {
        protected override IDictionary<TrackedProperty, PropertyValueExtractor> GetTrackedPropertiesCanExtract()
        {
            // Each key may appear only once, because a repeated key in this initializer makes
            // Dictionary.Add throw ArgumentException when the map is built. TotalTotalCounter
            // reads TotalTotal, while the other six read members whose names end in Result.
            return new Dictionary<TrackedProperty, PropertyValueExtractor>
            {
                {
                    TrackedProperty.TotalTotalCounter, d => d.TotalTotal
                },
                {
                    TrackedProperty.TotalBlackWhiteCounter, d => d.TotalBlackWhiteResult
                },
                {
                    TrackedProperty.TotalCopierPagesCounter, d => d.TotalCopierPagesResult
                },
                {
                    TrackedProperty.TotalFullColorCounter, d => d.TotalFullColorResult
                },
                {
                    TrackedProperty.TotalSingleColorCounter, d => d.TotalSingleColorResult
                },
                {
                    TrackedProperty.TotalPrintedPagesCounter, d => d.TotalPrintedPagesResult
                },
                {
                    TrackedProperty.TotalScannedPagesCounter, d => d.TotalScannedPagesResult
                }
            };
        }
    }
}
