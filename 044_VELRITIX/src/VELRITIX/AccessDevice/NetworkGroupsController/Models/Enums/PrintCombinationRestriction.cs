namespace VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums
{
    /// <summary>
    /// Print combination enumeration
    /// </summary>
    public enum PrintCombinationRestriction
    {
        /// <summary>
        /// Off
        /// </summary>
        Off = 0,

        /// <summary>
        /// Permit 2 1-and-4-1 only
        /// </summary>
        Permit_2_1_and_4_1_only = 1,

        /// <summary>
        /// Permit 4 1-only
        /// </summary>
        Permit_4_1_only = 2,
        Role,
        Custom
    }
}
