using NetGW.Utility.DomainModel.DeviceRegistration;
using NetGW.Worker.Device.Service.Abstract;
using IDeviceDataAccess = NetGW.DataAccess.Data.Abstract.IDeviceDataAccess;

namespace NetGW.Worker.Device.Service
{
    /// <summary>
    /// The gateway's device worker: keeps the device data the server's device worker does not.
    /// </summary>
    public class DeviceWorkerService : IDeviceWorkerService
    {
        private readonly IDeviceDataAccess dataAccess;

        public DeviceWorkerService(IDeviceDataAccess dataAccess)
        {
            this.dataAccess = dataAccess;
        }

        public void UpdateProxySettings(string deviceId, ProxySettings proxySettings)
        {
            dataAccess.UpdateProxySettings(deviceId, proxySettings);
        }
    }
}
