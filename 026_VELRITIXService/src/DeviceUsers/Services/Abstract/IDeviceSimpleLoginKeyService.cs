/*
 * Declares a service that schedules a refresh of one device's simple login keys, returning a
 * nullable task id, and reads that device's keys.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;

namespace VELRITIX.Service.DeviceUsers.Services.Abstract
{
    public interface IDeviceSimpleLoginKeyService
    {
        Task<int?> CreateRefreshSimpleKeysTask(string deviceId, string createdByUserLogin);
        IEnumerable<SimpleLoginValue> GetSimpleKeys(string deviceId);
    }
}
