namespace OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models.Enums
{
    /// <summary>
    /// Event action of a Google Analytics event; the name is sent as the action.
    /// </summary>
    public enum EventAction
    {
        Background,
        Maintenance,
        MapView,
        NotificationTemplatesCreated,
        Polling,
        ReportCreated,
        Restart,
        SystemConfiguration,
        Task,
        TaskCounters
    }
}
