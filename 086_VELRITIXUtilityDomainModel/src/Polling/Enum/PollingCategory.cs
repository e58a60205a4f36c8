namespace VELRITIX.Utility.DomainModel.Polling.Enum
{
    /// <summary>
    /// What a polling job polls. Values 0-7 are the polling_category ids stored in PollingIntervals and
    /// PollingJobs (the stored queries name 0, 1, 2, 3, 5, 6 and 7). The older names further down are
    /// aliases of the same values.
    /// </summary>
    public enum PollingCategory
    {
        DeviceAlerts = 0,
        Counters = 1,
        TonerLevel = 2,
        DeviceInformation = 3,
        Functionality = 4,
        DeviceCertificates = 5,
        UsbDeviceInfo = 6,
        AccountCounters = 7,
        Standard = 8,
        Suppliers = 9,
        JobStatus = 10,
        JobErrors = 11,
        UserAlerts = 12,
        ScheduleDeliveryRefresh = 13,
        Urgent = 14,
        Critical = 15,
        Priority = 16,
        Long = 17,
        SCEP = 18,
        /// <summary>Same value as DeviceAlerts.</summary>
        Alerts = DeviceAlerts,
        /// <summary>Same value as Counters.</summary>
        Counter = Counters,
        /// <summary>Same value as TonerLevel.</summary>
        Toner = TonerLevel,
        /// <summary>Same value as TonerLevel.</summary>
        Consumables = TonerLevel,
        /// <summary>Same value as TonerLevel.</summary>
        SuppliesLevels = TonerLevel,
        /// <summary>Same value as UsbDeviceInfo.</summary>
        USBDeviceInformation = UsbDeviceInfo,
        /// <summary>Same value as UsbDeviceInfo.</summary>
        UsbDeviceInformation = UsbDeviceInfo,
        /// <summary>Same value as AccountCounters.</summary>
        AccountingCounters = AccountCounters,
        /// <summary>Same value as DeviceInformation.</summary>
        Information = DeviceInformation
    }
}
