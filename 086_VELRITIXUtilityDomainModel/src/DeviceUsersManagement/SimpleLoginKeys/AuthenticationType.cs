namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys
{
    /// <summary>
    /// Local is 0 and therefore the default.
    /// </summary>
    public enum AuthenticationType
    {
        /// <summary>
        /// Local authentication
        /// </summary>
        Local = 0,

        /// <summary>
        /// Network authentication
        /// </summary>
        Network = 1,
        // Members the callers use.
        DeviceUser = 2
    }
}
