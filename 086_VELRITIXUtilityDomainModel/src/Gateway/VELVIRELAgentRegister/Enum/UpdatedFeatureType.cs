namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum
{
    /// <summary>
    /// Defines the enumeration for Updated Features
    /// </summary>
    public enum UpdatedFeatureType
    {
        /// <summary>
        /// This is the only member, so its value is 0.
        /// </summary>
        MULTI_REPORTING_TIME
    }
}
