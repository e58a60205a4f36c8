namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums
{
    /// <summary>
    /// Off is 0, so an unset restriction imposes no limit on combining.
    /// </summary>
    public enum CombineRestriction
    {
        /// <summary>
        /// Disable
        /// </summary>
        Off = 0,

        /// <summary>
        /// 2-in-one and 4-in-one only
        /// </summary>
        Permit2InOneAnd4InOneOnly = 1,

        /// <summary>
        /// 4-in-one only
        /// </summary>
        Permit4InOneOnly = 2
    }
}
