namespace VELRITIX.Utility.DomainModel.JobAccounting.Constants
{
    /// <summary>
    /// There is no zero member, so default(ManageDeviceType) is undefined.
    /// </summary>
    public enum ManageDeviceType
    {
        /// <summary>
        /// Device Type that manage currency (Print, Copy) and need to do Accounting flow
        /// </summary>
        MANAGE = 1,

        /// <summary>
        /// Device Type that doesn't need to count number and not to do Accounting flow
        /// </summary>
        DONT_MANAGE = 2,
        // Members the callers use.
        Manage = MANAGE
    }
}
