namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums
{
    /// <summary>
    /// Off is 0 and therefore the default.
    /// </summary>
    public enum EcoPrintRestriction
    {
        /// <summary>
        /// Disable
        /// </summary>
        Off = 0,

        /// <summary>
        /// EcoPrint Only
        /// </summary>
        PermitEcoPrintOnly = 1,
        // Members the callers use.
        PERMITTED = 2,
        PROHIBITED = 3
    }
}
