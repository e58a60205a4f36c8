/*
 * Declares lookups of network groups and their settings for a single device, and of network group
 * capabilities across several devices.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;

namespace VELRITIX.Service.DeviceUsers.Services.Abstract
{
    public interface IDeviceNetworkGroupService
    {
        IEnumerable<NetworkGroup> GetNetworkGroups(string deviceId);
        NetworkGroupSettings GetNetworkGroupsSettings(string deviceId);

        /// <summary>
        /// Unlike the other two methods, this one takes a collection of device ids and returns one
        /// capabilities object for all of them.
        /// </summary>
        NetworkGroupCapabilities GetNetworkGroupCapabilities(IEnumerable<string> deviceIds);
    }
}
