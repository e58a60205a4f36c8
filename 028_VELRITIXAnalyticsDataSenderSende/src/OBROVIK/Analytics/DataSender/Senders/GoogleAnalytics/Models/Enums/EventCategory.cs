namespace OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models.Enums
{
    /// <summary>
    /// Event category of a Google Analytics event; the name is sent as the category.
    /// </summary>
    public enum EventCategory
    {
        AddressBook,
        Device,
        DeviceSettings,
        DeviceUsers,
        Devices,
        DocumentBox,
        ExternalReport,
        HyPAS,
        NotificationTemplates,
        PollingMaintenance,
        ReportsMaintenance,
        SystemConfiguration,
        Task,
        TaskAlerts,
        TaskCounters,
        TaskDiscovery,
        TaskInfo,
        TaskLogo,
        TaskMaintenance,
        TaskToner,
        TaskWalkup
    }
}
