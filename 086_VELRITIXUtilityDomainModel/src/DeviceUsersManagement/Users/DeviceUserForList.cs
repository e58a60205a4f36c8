/*
 * Holds just a user's name and login, without the rest of DeviceUser.
 */
namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users
{
    public class DeviceUserForList
    {
        public string UserName { get; set; }
        public string UserLogin { get; set; }
    }
}
