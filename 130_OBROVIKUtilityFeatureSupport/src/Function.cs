namespace OBROVIK.Utility.FeatureSupport
{
    /// <summary>
    /// A user function that the access attributes gate. Each one is switched by the capability of
    /// the same name.
    /// </summary>
    public enum Function
    {
        AddAutomaticDiscovery,
        CreateScheduledTask,
        CreateTriggeredTask,
        AddAndDeleteObrovikUsers,
        AddAndEditReportTemplate
    }
}
