namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups
{
    /// <summary>
    /// User is 0, so an unset level is never Administrator.
    /// </summary>
    public enum AccessLevel
    {
        User = 0,
        Administrator = 1,
        // Members the callers use.
        Detailed = 2,
        Open = 3,
        Restrict = 4,
        Simplified = 5
    }
}
