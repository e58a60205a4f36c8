/*
 * Adds an IsDefaultDeviceAdmin flag to DeviceUser, and unlike the inherited properties this flag
 * has no DataMember or FromForm name.
 */
namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users
{
    public class NewDeviceUser : DeviceUser
    {
        public bool IsDefaultDeviceAdmin { get; set; }
    }
}
