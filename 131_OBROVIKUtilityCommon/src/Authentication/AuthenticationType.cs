namespace OBROVIK.Utility.Common.Authentication
{
    /// <summary>
    /// How a user signed in; written by name into the "authentication_type" claim.
    /// </summary>
    public enum AuthenticationType
    {
        /// <summary>
        /// With a user account of this program.
        /// </summary>
        OBROVIK
    }
}
