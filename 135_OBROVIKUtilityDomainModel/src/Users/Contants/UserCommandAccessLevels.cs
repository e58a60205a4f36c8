using OBROVIK.Utility.DomainModel.Users.Enums;

namespace OBROVIK.Utility.DomainModel.Users.Contants
{
    /// <summary>
    /// The user role each access level of device commands requires.
    /// </summary>
    public static class UserCommandAccessLevels
    {
        /// <summary>
        /// Operating devices (running commands on them).
        /// </summary>
        public const UserRoles Level1_Operator = UserRoles.Operator;

        /// <summary>
        /// Managing device settings.
        /// </summary>
        public const UserRoles Level2_DeviceSettingsManagement = UserRoles.DeviceAdministrator;
    }
}
