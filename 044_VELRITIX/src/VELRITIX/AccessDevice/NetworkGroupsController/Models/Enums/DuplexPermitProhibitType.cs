namespace VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums
{
    /// <summary>
    /// Duplex enumeration
    /// </summary>
    public enum DuplexPermitProhibitType
    {
        /// <summary>
        /// No limitations or restrictions
        /// </summary>
        No_Limitation = 0,

        /// <summary>
        /// Only use duplex
        /// </summary>
        Only_Use_Duplex = 1,
        PROHIBIT,
        PERMIT
    }
}
