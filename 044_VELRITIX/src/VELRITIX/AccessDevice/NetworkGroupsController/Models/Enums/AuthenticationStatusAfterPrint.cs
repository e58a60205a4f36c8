namespace VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums
{
    /// <summary>
    /// Types of authentication status after print.
    /// </summary>
    public enum AuthenticationStatusAfterPrint
    {
        /// <summary>
        /// The explicit values are the ones exchanged with the device, so they must not be
        /// renumbered.
        /// </summary>
        Logout = 0,
        Keep_Login = 1,
        Yes,
        No
    }
}
