/*
 * Which logins a lockout covers; no member has the value 0.
 */
namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication
{
    public enum LockoutTarget
    {
        All = 1,

        RemoteLoginOnly = 2
    }
}
