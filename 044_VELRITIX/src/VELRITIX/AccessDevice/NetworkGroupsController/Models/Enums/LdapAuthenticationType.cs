namespace VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums
{
    /// <summary>
    /// Types of LDAP authentication.
    /// </summary>
    public enum LdapAuthenticationType
    {
        /// <summary>
        /// The values are implicit (0, 1, 2), so the order of the members sets the number of each
        /// one.
        /// </summary>
        Simple,
        SASL,
        SASLwithSign,
        Anonymous,
        GssapiNegotiate
    }
}
