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
        Permit4InOneOnly = 2,
        // Members the callers use.
        Custom = 3,
        None = 4,
        // 049's names for the restrictions above (the device's texts it reads and writes).
        Permit2in1and4in1only = Permit2InOneAnd4InOneOnly,
        Permit4in1only = Permit4InOneOnly,
        Role = 7
    }
}
