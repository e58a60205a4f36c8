namespace VELRITIX.Utility.DomainModel.Device.OptionalsFunctions
{
    /// <summary>
    /// State of an optional function on the device, stored as the status column. NotRegistered is 1.
    /// </summary>
    public enum StatusType
    {
        NotEnabled = 0,
        NotRegistered = 1,
        Enabled = 2,
        Activated = 3,
        Inactive = 4,
        Active = 5,
        Disabled = 6,
        Registered = 7,
        Installed = 8,
        NotInstalled = 9,
        /// <summary>Same value as Enabled.</summary>
        Enable = Enabled,
        /// <summary>Same value as Disabled.</summary>
        Disable = Disabled
    }
}
