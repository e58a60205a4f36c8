/*
 * Bundles an EditDeviceUser with its DeviceUserConstrains so both travel together.
 */
namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users
{
    public class DeviceUserProperties
    {
        public EditDeviceUser User { get; set; }
        public DeviceUserConstrains Constrains { get; set; }
    }
}
