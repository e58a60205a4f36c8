/*
 * Carries polling settings under DataContract names: five per-category integer frequencies, three
 * optional hourly request rates and an account counter polling setting. The dictionary constructor
 * fills each frequency from a category-to-interval map, using 0 for any missing category or a null
 * map, and copies the three rates as given. The parameterless constructor leaves every property at
 * its default for the serializer or callers to set.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.DomainModel.Polling;

namespace VELRITIX.Utility.DomainModel.Polling
{
    [DataContract(Name = "pollingSettingsResult")]
    public class PollingSettingsResult
    {
        public PollingSettingsResult()
        {
        }

        /// <summary>
        /// The rate arguments default to null, so passing only a dictionary leaves all three
        /// request-rate properties null. AccountCounterPollingSetting is not set here and stays
        /// null.
        /// </summary>
        public PollingSettingsResult(Dictionary<PollingCategory, int> intervalDictionary,
            double? estimate = null, double? optimal = null, double? maximum = null)
        {
            if (intervalDictionary != null)
            {
                // Checking ContainsKey before the indexer avoids a KeyNotFoundException. For
                // example, {DeviceAlerts: 15} gives AlertsFrequency 15 and 0 for the other four
                // frequencies.
                AlertsFrequency = intervalDictionary.ContainsKey(PollingCategory.DeviceAlerts)
                    ? intervalDictionary[PollingCategory.DeviceAlerts]
                    : 0;
                CounterFrequency = intervalDictionary.ContainsKey(PollingCategory.Counters)
                    ? intervalDictionary[PollingCategory.Counters]
                    : 0;
                DeviceInformationFrequency = intervalDictionary.ContainsKey(PollingCategory.DeviceInformation)
                    ? intervalDictionary[PollingCategory.DeviceInformation]
                    : 0;
                TonerLevelFrequency = intervalDictionary.ContainsKey(PollingCategory.TonerLevel)
                    ? intervalDictionary[PollingCategory.TonerLevel]
                    : 0;
                UsbDeviceInfoFreq = intervalDictionary.ContainsKey(PollingCategory.UsbDeviceInfo)
                    ? intervalDictionary[PollingCategory.UsbDeviceInfo]
                    : 0;
            }
            else
            {
                // A null dictionary gives the same result as an empty one, so a 0 here cannot be
                // told apart from an interval that was explicitly set to 0.
                AlertsFrequency = 0;
                CounterFrequency = 0;
                DeviceInformationFrequency = 0;
                TonerLevelFrequency = 0;
                UsbDeviceInfoFreq = 0;
            }

            EstimatedRequestsPerHour = estimate;
            OptimalRequestsPerHour = optimal;
            MaximumRequestsPerHour = maximum;
        }

        [DataMember(Name = "counterFrequency")]
        public int CounterFrequency { get; set; }

        [DataMember(Name = "tonerLevelFrequency")]
        public int TonerLevelFrequency { get; set; }
        [DataMember(Name = "alertsFrequency")]
        public int AlertsFrequency { get; set; }

        /// <summary>
        /// The property name is shortened, but the serialized name is usbDeviceInfoFrequency, like
        /// the other frequency members. Renaming the property leaves the wire name unchanged.
        /// </summary>
        [DataMember(Name = "usbDeviceInfoFrequency")]
        public int UsbDeviceInfoFreq { get; set; }

        [DataMember(Name = "deviceInformationFrequency")]
        public int DeviceInformationFrequency { get; set; }
        /// <summary>
        /// Estimated hourly request
        /// </summary>
        [DataMember(Name = "estimatedRequestsPerHour")]
        public double? EstimatedRequestsPerHour { get; set; }
        /// <summary>
        /// Frequency for optimal request generation
        /// </summary>
        [DataMember(Name = "optimalRequestsPerHour")]
        public double? OptimalRequestsPerHour { get; set; }
        /// <summary>
        /// Absolute maximal 
        /// </summary>
        [DataMember(Name = "maximumRequestsPerHour")]
        public double? MaximumRequestsPerHour { get; set; }
        /// <summary>
        /// Account counter polling settings
        /// </summary>
        [DataMember(Name = "accountCounterPollingSetting")]
        public AccCounterPollingSetting AccountCounterPollingSetting { get; set; }
    }
}
