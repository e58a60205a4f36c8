/*
 * Mutable record of one discovered device: the DeviceModel plus how it connects (ConnectionType,
 * WsdConnection), its registration state, proxy settings and an optional controller. The FMA USB
 * engine fills Device, RegistrationType, ConnectionType, IsWsdlSupported and WsdConnection, and
 * leaves the other members at their defaults.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.Enums;
using NetGW.Utility.DomainModel.Device.Enums;
using NetGW.Utility.DomainModel.DeviceRegistration;
using DeviceModel = VELRITIX.Utility.DomainModel.Device.DeviceModel;

namespace NetGW.Worker.Discovery.Service.Models
{
    public class DiscoveredDeviceInfo
    {
		public DeviceModel Device { get; set; }
		public RegistrationType RegistrationType { get; set; }
		public ConnectionType ConnectionType { get; set; }
		public bool IsIB5xInstalled { get; set; }
		public bool IsWsdlSupported { get; set; }
		public bool IsRegistered { get; set; }
		public bool IsDeviceSupportsMonitorRegistration { get; set; }
		public ProxySettings ProxySettings { get; set; }
		public IDeviceController Controller { get; set; }
		public WsdConnection WsdConnection { get; set; }
    }
}
