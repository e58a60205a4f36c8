namespace VELRITIX.AccessDevice.NetworkGroupsController.Assets
{
    /// <summary>
    /// Device property ids read by the network groups assets. No caller fixes the ids below.
    /// </summary>
    public static class PropertyType
    {
        /// <summary>
        /// Password login types the device offers (a vector of names).
        /// </summary>
        public const int PAC_PasswordType = 0x7B84;
    }
}
