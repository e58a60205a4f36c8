using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.Discovery.Enums;

namespace NetGW.Worker.DeviceRegistration.Services
{
    /// <summary>
    /// Gateway device registration worker, as the discovery worker calls it for each device found.
    /// </summary>
    public interface IDeviceRegistrationWorkerService
    {
        /// <summary>
        /// Registers a discovered device when auto registration is on; the result tells how it went.
        /// </summary>
        Task<DeviceRegistrationOperationResult> RegisterDeviceAfterDiscovery(string deviceId, DiscoveryType discoveryType, bool autoRegistration);
    }
}
