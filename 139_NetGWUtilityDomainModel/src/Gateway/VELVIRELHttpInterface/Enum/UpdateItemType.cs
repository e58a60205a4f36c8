namespace NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface.Enum
{
    /// <summary>
    /// A part of an agent or device configuration an update carries. No stored data fixes the
    /// numbers; they were chosen in sequence.
    /// </summary>
    public enum UpdateItemType
    {
        AgentSetting,
        CustomizationSetting,
        XMPPSettings,
        DiscoverySetting,
        LogSubmission,
        UpdateConfigurationWithoutResetting
    }
}
