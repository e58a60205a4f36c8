namespace OBROVIK.Utility.FeatureSupport
{
    /// <summary>
    /// The configured state of a capability.
    /// </summary>
    public enum CapabilityState
    {
        Enabled,
        Disabled
    }
}
