namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication
{
    /// <summary>
    /// The numbers do not follow the source order, and there is no 0 or 2.
    /// default(DeviceAuthenticationType) is therefore not a defined member.
    /// </summary>
    public enum DeviceAuthenticationType
    {
        Off = 1,

        Local = 4,

        Network = 3,
        // Members the callers use.
        DEVICE_LOCAL = 5,
        NETWORK_LDAP = 6,
        NETWORK_WINDOWS = 7,
        // Members the first-commit tests name.
        DomainSigninServices = 8
    }
}
