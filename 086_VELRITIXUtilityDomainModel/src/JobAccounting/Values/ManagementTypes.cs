namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
    /// <summary>
    /// Unknown is -1, outside the range of real values, which start at 0.
    /// </summary>
    public enum ManagementTypes
    {
        /// <summary>
        /// Counter management on a device, but on an external device
        /// </summary>
        On_Device = 0,
        /// <summary>
        /// Counter management not on a device, but on an external Job Accounting Service
        /// </summary>
        Job_Accounting_Server = 1,
        /// <summary>
        /// The our private definition
        /// </summary>
        Unknown = -1,
        // Members the callers use.
        Complete = 2,
        SimpleManagement = 3
    }
}
