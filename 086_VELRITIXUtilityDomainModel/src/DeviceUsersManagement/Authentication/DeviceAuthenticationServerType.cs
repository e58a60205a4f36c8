namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication
{
    /// <summary>
    /// The values are not in order and not contiguous (3, 2, 7). Members are matched by number, not
    /// by their position in the source.
    /// </summary>
    public enum DeviceAuthenticationServerType
    {
        NetKerberos = 3,

        NetNtlm = 2,

        /// <summary>
        /// Applies only to <see cref="VELRITIX.Utility.DomainModel.DeviceSettings.MfpDeviceType.Generic"/>
        /// </summary>
        AccountAgency = 7,
        // Members the callers use.
        ActiveDirectory = 8,
        Domain = 9,
        LDAP = 10
    }
}
