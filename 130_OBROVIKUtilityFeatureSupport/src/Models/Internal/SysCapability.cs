namespace OBROVIK.Utility.FeatureSupport.Models.Internal
{
    /// <summary>
    /// One configured capability and its state.
    /// </summary>
    public class SysCapability
    {
        public Capability Name { get; set; }

        public CapabilityState State { get; set; }
    }
}
