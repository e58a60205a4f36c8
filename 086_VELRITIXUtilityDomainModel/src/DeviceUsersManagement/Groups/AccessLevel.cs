namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups
{
    /// <summary>
    /// User is 0, so an unset level is never Administrator.
    /// </summary>
    public enum AccessLevel
    {
        User = 0,
        Administrator = 1,
        // Members the callers use: 052's readers' names for the stored access level (true is
        // Administrator, as 094 writes it).
        Detailed = Administrator,
        Open = Administrator,
        Restrict = User,
        Simplified = User
    }
}
