namespace OBROVIK.Utility.FeatureSupport
{
    /// <summary>
    /// A capability that the installation's configuration can switch on or off. The names are
    /// matched case-insensitively against the configured keys (e.g. "httpConnection").
    /// </summary>
    public enum Capability
    {
        HttpConnection,
        AnalyticsReporting,
        CapabilityHttpManage,
        AddAutomaticDiscovery,
        CreateScheduledTask,
        CreateTriggeredTask,
        AddAndDeleteObrovikUsers,
        AddAndEditReportTemplate
    }
}
