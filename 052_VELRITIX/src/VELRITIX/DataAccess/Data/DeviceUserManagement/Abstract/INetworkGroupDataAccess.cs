using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.DeviceUserManagement.Abstract
{
    /// <summary>
    /// Data access for a device's network groups and its authentication and network group settings.
    /// Removing groups moves users who were in them to the Guests group, and the Administration and
    /// Guests records themselves are never removed.
    /// </summary>
    public interface INetworkGroupDataAccess
    {
        /// <summary>
        /// Gets all device network groups.
        /// If groups do not exist, an empty collection is returned.
        /// </summary>
        /// <param name="deviceId">Id of device to select network groups for.</param>
        /// <returns>Device network groups or an empty collection.</returns>
        IEnumerable<NetworkGroup> SelectNetworkGroups(string deviceId);

        /// <summary>
        /// Saved device network groups in database.
        /// If groups are already present, they are updated.
        /// </summary>
        /// <param name="deviceId">Id of device to save network groups.</param>
        /// <param name="groups">Device network groups to save.</param>
        /// <returns>True for successful save operation, otherwsie false.</returns>
        bool SaveNetworkGroups(string deviceId, IEnumerable<NetworkGroup> groups);

        /// <summary>
        /// Removes network groups from database.
        /// If there are groups assigned to device user, they are transfared to Guests group.
        /// </summary>
        /// <param name="deviceId">Id of device to remove network groups from.</param>
        /// <param name="groupIds">Group ids to remove for device.</param>
        void RemoveNetworkGroups(string deviceId, IEnumerable<uint> groupIds);

        /// <summary>
        /// Removes all device network groups from database, keeping Administration and Guests record.
        /// If there is a group assigned to device user, it is transfared to Guests group.
        /// </summary>
        /// <param name="deviceId">Id of device to remove network groups from.</param>
        void RemoveNetworkGroupsAll(string deviceId);
        /// <summary>
        /// Authentication settings are stored per device, so save, select and remove all key on the
        /// device id alone.
        /// </summary>
        DeviceAuthenticationSettings SelectDeviceAuthenticationSettings(string deviceId);
        bool SaveDeviceAuthenticationSettings(string deviceId, DeviceAuthenticationSettings settings);
        void RemoveDeviceAuthenticationSettings(string deviceId);
        NetworkGroupSettings SelectNetworkGroupSettings(string deviceId);
        void RemoveNetworkGroupSettings(string deviceId);    
    }
}
