using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using NetGW.Utility.DomainModel.Device.Enums;
using NetGW.Utility.DomainModel.DeviceRegistration;
using NetGW.Worker.Discovery.Service.Abstract;
using NetGW.Worker.Discovery.Service.Models;
using IDeviceDataAccess = VELRITIX.DataAccess.Data.Abstract.IDeviceDataAccess;

namespace NetGW.Worker.Discovery.Service.Engines.Jalrovik
{
    /// <summary>
    /// Discovery of network devices over SNMP for the gateway: the SNMP engine of the device
    /// discovery worker does the probing, and each device it finds is reported as reached by its
    /// IP address, not yet registered.
    /// </summary>
    internal class SnmpDiscoveryEngine : IJalrovikDiscoveryEngine
    {
        private readonly VELRITIX.Worker.Discovery.Service.Engines.Jalrovik.SnmpDiscoveryEngine _engine;

        public SnmpDiscoveryEngine(IDeviceDataAccess deviceDataAccess)
        {
            _engine = new VELRITIX.Worker.Discovery.Service.Engines.Jalrovik.SnmpDiscoveryEngine(deviceDataAccess);
        }

        public Task<bool> CheckSnmpResponceAsync(IPAddress ipAddress, DeviceConnectionParams connectionParams)
        {
            return Task.Run(() => _engine.CheckSnmpResponce(ipAddress, connectionParams));
        }

        public async Task<(List<DiscoveredDeviceInfo> devices, DiscoveryTarget target, string fmaEngine)> GetInitialDeviceDataAsync(IPAddress ipAddress, DeviceConnectionParams connectionParams, IReadOnlyCollection<string> deletedDeviceIds)
        {
            List<DeviceModel> models = await Task.Run(() => _engine.GetInitialDeviceData(ipAddress, connectionParams, deletedDeviceIds)).ConfigureAwait(false);

            var devices = (models ?? new List<DeviceModel>()).Select(device => new DiscoveredDeviceInfo
            {
                Device = device,
                RegistrationType = RegistrationType.NotSet,
                ConnectionType = ConnectionType.MachineIp,
                IsWsdlSupported = false,
                WsdConnection = WsdConnection.Invalid
            }).ToList();

            // Like the USB engine: the first device names the target; no FMA engine takes part.
            var first = devices.FirstOrDefault()?.Device;
            var target = new DiscoveryTarget
            {
                ModelName = first?.ModelName,
                HostName = first?.HostName,
                SerialNumber = first?.SerialNumber
            };

            return (devices, target, null);
        }
    }
}
