namespace VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums
{
    /// <summary>
    /// EcoPrint enumeration
    /// </summary>
    public enum EcoPrintPermitProhibitType
    {
        /// <summary>
        /// No limitations or restrictions
        /// </summary>
        No_Limitation = 0,

        /// <summary>
        /// Only use EcoPrint
        /// </summary>
        Only_Use_EcoPrint = 1,
        PROHIBIT,
        PERMIT
    }
}
