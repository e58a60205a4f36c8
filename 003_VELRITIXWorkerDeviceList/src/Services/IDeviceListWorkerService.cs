/*
 * The contract the worker controller uses to filter, delete and include devices by id, with delete
 * and include reporting success as a bool.
 */
using System.Collections.Generic;

namespace VELRITIX.Worker.DeviceList.Services
{
    public interface IDeviceListWorkerService
    {
        IEnumerable<string> FilterValidDeviceIdsForDeletion(IEnumerable<string> deviceIds);
        bool DeleteDevices(IEnumerable<string> deviceIds);
        bool IncludeDevices(IEnumerable<string> deviceIds);
    }
}
