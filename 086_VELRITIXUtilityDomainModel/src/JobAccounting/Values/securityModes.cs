namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
    public enum securityModes
    {
        /// <summary>
        /// Normal is 0 and is therefore the default.
        /// </summary>
        Normal = 0, // Not confirmed if it's the exact value to pass to TWAIN
        Strong = 1, // Important to have such value
        Unknown = -1,
        // Members the callers use.
        ON = 2
    }
}
