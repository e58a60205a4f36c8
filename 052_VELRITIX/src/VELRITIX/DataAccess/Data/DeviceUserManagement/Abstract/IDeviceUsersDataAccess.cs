using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using VELRITIX.Utility.DomainModel.DocumentBox;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELRITIX.DataAccess.Data.DeviceUserManagement.Abstract
{
    /// <summary>
    /// Data access for users kept on a device, with their simple login keys and the device password
    /// policy and account lockout settings. Every call is scoped to one device id.
    /// </summary>
    public interface IDeviceUsersDataAccess
    {
        /// <summary>
        /// Selects all Simple Login Values for the device.
        /// </summary>
        /// <param name="deviceId">ID of the device.</param>
        /// <returns>Set of values or empty set if the device is not found.</returns>
        IEnumerable<SimpleLoginValue> GetSimpleLoginValues(string deviceId);

        /// <summary>
        /// Selects all Simple Login Keys Passwords for the device.
        /// </summary>
        /// <param name="deviceId">ID of the device.</param>
        /// <param name="keyIds">Collection of keys' IDs.</param>
        /// <returns>
        /// Dictionary of Simple Login Keys Passwords for the device per each Simple Login Key Id in input or empty.
        /// </returns>
        Dictionary<int, string> GetSimpleLoginKeysPasswords(string deviceId, IEnumerable<int> keyIds);

        /// <summary>
        /// Removes all current Simple Login Values and adds received Simple Login Values for the device.
        /// </summary>
        /// <param name="deviceId">ID of the device.</param>
        /// <param name="simpleKeys">Simple Login Values to replace current with or empty set to remove current for the device.</param>
        void ReplaceSimpleKeys(string deviceId, IEnumerable<SimpleLoginValue> simpleKeys);

        /// <summary>
        /// Replaces all users with an id provided in users on one specified device with the corresponding users in users.
        /// </summary>
        /// <param name="users">Users to replace all users with corresponding ids with.</param>
        /// <param name="deviceId">Device id for all users.</param>
        void ReplaceDeviceUsers(List<NewDeviceUser> users, string deviceId);

        /// <summary>
        /// Gets user with specified login from the database.
        /// </summary>
        /// <param name="deviceId">Device id the user is assigned to.</param>
        /// <param name="login">User login.</param>
        /// <returns>Edit device user with specified login for the specified device.</returns>
        Task<EditDeviceUser> GetUser(string deviceId, string login);

        /// <summary>
        /// Retrieves users for a specific device apart from those that were deleted.
        /// </summary>
        /// <param name="deviceId">Device id</param>
        /// <returns></returns>
        Task<IEnumerable<EditDeviceUser>> GetUsers(string deviceId);
        /// <summary>
        /// Synchronous overload that returns only the users whose ids are listed for the device.
        /// </summary>
        IEnumerable<EditDeviceUser> GetUsers(string deviceId, List<string> userIds);

        /// <summary>
        /// Inserts or updates all (even empty) settings of device password policy.
        /// </summary>
        /// <param name="deviceId">Id of device which policy settings are corresponding to.</param>
        /// <param name="settings">Password policy settings</param>
        /// <returns>Boolean whether operation was successful.</returns>
        bool InsertOrUpdatePasswordPolicy(string deviceId, PasswordPolicySettings settings);

        /// <summary>
        /// Selects Password Policy settings for given device.
        /// </summary>
        /// <param name="deviceId">Id of given device.</param>
        /// <returns>retrieved settings or null in case of failure.</returns>
        PasswordPolicySettings SelectPasswordPolicy(string deviceId);

        /// <summary>
        /// Inserts or updates all (even empty) settings of device account lockout.
        /// </summary>
        /// <param name="deviceId">Id of device which account lockout settings are corresponding to.</param>
        /// <param name="settings">Account lockout settings</param>
        /// <returns>Boolean whether operation was successful.</returns>
        bool InsertOrUpdateAccountLockout(string deviceId, AccountLockoutSettings settings);

        /// <summary>
        /// Selects Account lockout settings for given device.
        /// </summary>
        /// <param name="deviceId">Id of given device.</param>
        /// <returns>retrieved settings or null in case of failure.</returns>
        AccountLockoutSettings SelectAccountLockout(string deviceId);

        /// <summary>
        /// Get users with default admin of specified device
        /// </summary>
        /// <param name="deviceId">ID of specified device</param>
        /// <returns>Users for that device</returns>
        IEnumerable<DocumentBoxOwner> GetUsersWithDefaultAdmin(string deviceId);

        /// <summary>
        /// Selects password for device users.
        /// </summary>
        /// <param name="deviceId">Device Id.</param>
        /// <param name="logins">Users logins.</param>
        /// <returns>Dictionary where key is a users login and value is password</returns>
        Dictionary<string, string> GetDeviceUsersPasswords(string deviceId, IEnumerable<string> logins);
    }
}
