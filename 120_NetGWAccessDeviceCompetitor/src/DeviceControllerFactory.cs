/*
 * Creates the controllers and the discoverer used for competitor access devices. Each overload
 * without a context forwards to its context-taking twin with DeviceControllerFactoryContext.Empty,
 * so construction happens in one place. Only GetController reads the context, passing its
 * SnmpDeviceController into CompetitorDeviceController; the USB controllers and the discoverer
 * ignore it.
 */
namespace NetGW.AccessDevice.Competitor
{
	using VELRITIX.AccessDevice.DeviceController;
	using OBROVIK.Utility.DomainModel.Device;
	using VELRITIX.Utility.DomainModel.Device;
	using NetGW.AccessDevice.Competitor;

	public class DeviceControllerFactory : IDeviceControllerFactory
	{
		#region IDeviceControllerFactory Members (without a context)

		public IDeviceController GetController(VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams adaptorParams)
		{
			// The resulting wrapper gets whatever SnmpDeviceController the empty context carries.
			return GetController(DeviceControllerFactoryContext.Empty, adaptorParams);
		}

		public IFmaUsbController GetUsbController(VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams adaptorParams)
		{
			return GetUsbController(DeviceControllerFactoryContext.Empty, adaptorParams);
		}

		public IDeviceController GetUsbController(VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams adaptorParams, string serial, string macAddress)
		{
			return GetUsbController(DeviceControllerFactoryContext.Empty, adaptorParams, serial, macAddress);
		}

		public ILocalAgentDiscoverer GetDiscoverer(DeviceConnectionParams deviceConnectionParams, string fmaRangedIpAddress)
		{
			return GetDiscoverer(DeviceControllerFactoryContext.Empty, deviceConnectionParams, fmaRangedIpAddress);
		}

		#endregion

		#region IDeviceControllerFactory Members

		public IDeviceController GetController(DeviceControllerFactoryContext context, VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams adaptorParams)
		{
			// Each call builds a new wrapper with its own FMA controller; if the context's
			// SnmpDeviceController is null, every property read stays on the FMA controller.
			return new CompetitorDeviceController(context.SnmpDeviceController, adaptorParams);
		}

		public IFmaUsbController GetUsbController(DeviceControllerFactoryContext c, VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams adaptorParams)
		{
			return new FmaUsbController(adaptorParams);
		}

		public IDeviceController GetUsbController(DeviceControllerFactoryContext c, VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams adaptorParams, string serial, string macAddress)
		{
			// Serial and MAC address go only to this FmaUsbController constructor; the
			// two-argument overload above builds one without them.
			return new FmaUsbController(adaptorParams, serial, macAddress);
		}

		public ILocalAgentDiscoverer GetDiscoverer(DeviceControllerFactoryContext c, DeviceConnectionParams deviceConnectionParams, string fmaRangedIpAddress)
		{
			// The context is unused; the connection parameters and the FMA-ranged IP address are
			// handed over unchanged.
			return new FmaLocalAgentDiscoverer(deviceConnectionParams, fmaRangedIpAddress);
		}

		#endregion
	}

}
