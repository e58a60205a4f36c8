/*
 * Carries a request to change how often each polling category runs, and records which categories
 * the caller touched. Each setter stores its value and appends the matching category to one shared
 * list, in assignment order. ToDictionary turns the integer frequencies into a category-to-value
 * map, GetPollingCategories exposes the recorded list, and IsValid checks the frequencies, that
 * list and the optional account-counter schedule. The recorded categories follow which properties
 * were assigned, not which hold values.
 */
using VELRITIX.Utility.DomainModel.Polling.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Polling
{
    /// <summary>
    /// Modify polling setting request
    /// </summary>
    [DataContract(Name = "modifyPollingSettingsRequest")]
    public class ModifyPollingSettingsRequest
    {
        /// <summary>
        /// Counter frequency to poll for counters
        /// </summary>
        [DataMember(Name = "counterFrequency")]
        public int? CounterFrequency
        {
            get => _CounterFrequency;
            set
            {
                _CounterFrequency = value;
                // The category is appended on every assignment, so assigning null still records
                // Counters and assigning twice records it twice; the other setters follow the same
                // pattern with their own category.
                _pollingCategories.Add(PollingCategory.Counters);
            }
        }

        /// <summary>
        /// Frequency to poll for toner level
        /// </summary>
        [DataMember(Name = "tonerLevelFrequency")]
        public int? TonerLevelFrequency
        {
            get => _TonerLevelFrequency;
            set
            {
                _TonerLevelFrequency = value;
                _pollingCategories.Add(PollingCategory.TonerLevel);
            }
        }

        /// <summary>
        /// Frequency to poll for device alerts
        /// </summary>
        [DataMember(Name = "alertsFrequency")]
        public int? AlertsFrequency
        {
            get => _AlertsFrequency;
            set
            {
                _AlertsFrequency = value;
                _pollingCategories.Add(PollingCategory.DeviceAlerts);
            }
        }

        /// <summary>
        /// Frequency to poll for device information
        /// </summary>
        [DataMember(Name = "deviceInformationFrequency")]
        public int? DeviceInformationFrequency
        {
            get => _DeviceInformationFrequency;
            set
            {
                _DeviceInformationFrequency = value;
                _pollingCategories.Add(PollingCategory.DeviceInformation);
            }
        }

        /// <summary>
        /// Frequency to poll for device certificate info
        /// </summary>
        [DataMember(Name = "deviceCertificateFrequency")]
        public int? DeviceCertificateFrequency
        {
            get => _DeviceCertificateFrequency;
            set
            {
                _DeviceCertificateFrequency = value;
                _pollingCategories.Add(PollingCategory.DeviceCertificates);
            }
        }

        /// <summary>
        /// Frequency to poll for usb device info
        /// </summary>
        [DataMember(Name = "deviceUSBFrequency")]
        public int? UsbDeviceInfoFreq
        {
            get => _UsbDeviceInfoFreq;
            set
            {
                _UsbDeviceInfoFreq = value;
                _pollingCategories.Add(PollingCategory.UsbDeviceInfo);
            }
        }

        /// <summary>
        /// Schedule polling frequency for device counters
        /// </summary>
        [DataMember(Name = "accountCounterPollingSetting")]
        public AccCounterPollingSetting AccountCounterFreq
        {
            get => _AccountCounterFreq;
            set
            {
                _AccountCounterFreq = value;
                // The account-counter schedule is recorded like the other settings but never goes
                // into ToDictionary; IsValid checks it separately.
                _pollingCategories.Add(PollingCategory.AccountCounters);
            }
        }

        /// <summary>
        /// The four core frequencies are required together, while certificates and USB are added
        /// only when set; for example Counters 5, Toner 10, Alerts 15, DeviceInformation 20, USB 30
        /// and no certificate value give five entries.
        /// </summary>
        public Dictionary<PollingCategory, int> ToDictionary()
        {
            if (
                !CounterFrequency.HasValue ||
                !TonerLevelFrequency.HasValue ||
                !AlertsFrequency.HasValue ||
                !DeviceInformationFrequency.HasValue
            )
            {
                // Null here means at least one core frequency is missing, not an empty map, so
                // callers must check for it.
                return null;
            }

            var frequencyDict = new Dictionary<PollingCategory, int>();
            frequencyDict.Add(PollingCategory.Counters, CounterFrequency.Value);
            frequencyDict.Add(PollingCategory.DeviceAlerts, AlertsFrequency.Value);
            frequencyDict.Add(PollingCategory.DeviceInformation, DeviceInformationFrequency.Value);
            frequencyDict.Add(PollingCategory.TonerLevel, TonerLevelFrequency.Value);

            if (
                DeviceCertificateFrequency.HasValue
            )
            {
                frequencyDict.Add(PollingCategory.DeviceCertificates, DeviceCertificateFrequency.Value);
            }

            if (UsbDeviceInfoFreq.HasValue)
            {
                frequencyDict.Add(PollingCategory.UsbDeviceInfo, UsbDeviceInfoFreq.Value);
            }

            return frequencyDict;
        }

        /// <summary>
        /// Get Polling Categories
        /// </summary>
        public IEnumerable<PollingCategory> GetPollingCategories()
        {
            // Returns the same list the setters append to, not a copy, so it can hold duplicates
            // and null-valued assignments and changes if properties are set later.
            return _pollingCategories;
        }

        /// <summary>
        /// Validates the polling request
        /// </summary>
        public bool IsValid()
        {
            // Fails when any frequency that has a value is zero or negative, or when no property
            // was ever assigned; unset frequencies pass. For example Alerts 0 gives false, while a
            // request whose only assignment was CounterFrequency = null passes because the
            // category list is not empty.
            var result =
                !((new List<int?>{
                    _CounterFrequency,
                    _TonerLevelFrequency,
                    _AlertsFrequency,
                    _DeviceInformationFrequency,
                    _DeviceCertificateFrequency,
                    _UsbDeviceInfoFreq
                }.Any(d => d.HasValue && d.Value <= 0)) || _pollingCategories.Count == 0);

            // The schedule is checked only after the frequency checks pass, and its outcome
            // replaces the earlier result.
            if (
                _AccountCounterFreq != null
                && result == true
            )
            {
                var scheduleValid = _AccountCounterFreq.ScheduleTime > 0;
                // DAILY needs nothing more, WEEKLY needs at least one day of week and MONTHLY at
                // least one day of month; any other schedule type fails.
                var isFrequencyValid =
                    _AccountCounterFreq.Frequency == RecurringTaskScheduleType.DAILY
                    || (_AccountCounterFreq.Frequency == RecurringTaskScheduleType.WEEKLY
                    && (_AccountCounterFreq.DaysOfWeek != null && _AccountCounterFreq.DaysOfWeek.Any()))
                    || (_AccountCounterFreq.Frequency == RecurringTaskScheduleType.MONTHLY
                    && (_AccountCounterFreq.DaysOfMonth != null && _AccountCounterFreq.DaysOfMonth.Any()));

                return scheduleValid && isFrequencyValid;
            }

            return result;
        }

        #region Private Members

        private int? _CounterFrequency;

        private int? _TonerLevelFrequency;

        private int? _AlertsFrequency;

        private int? _DeviceInformationFrequency;

        private int? _DeviceCertificateFrequency;

        private int? _UsbDeviceInfoFreq;

        private AccCounterPollingSetting _AccountCounterFreq;

        /// <summary>
        /// Filled by the setters in assignment order; its count is what IsValid uses to decide
        /// whether anything was requested.
        /// </summary>
        private List<PollingCategory> _pollingCategories = new List<PollingCategory>();

        #endregion
    }
}
