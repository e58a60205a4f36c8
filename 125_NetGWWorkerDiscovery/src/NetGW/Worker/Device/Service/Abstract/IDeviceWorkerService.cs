using NetGW.Utility.DomainModel.DeviceRegistration;

namespace NetGW.Worker.Device.Service.Abstract
{
    /// <summary>
    /// Gateway device worker: keeps the gateway's own device data that the VELRITIX device worker
    /// does not hold.
    /// </summary>
    public interface IDeviceWorkerService
    {
        /// <summary>
        /// Stores the HTTP proxy settings read from the device; null when the device uses no proxy.
        /// </summary>
        void UpdateProxySettings(string deviceId, ProxySettings proxySettings);
    }
}
