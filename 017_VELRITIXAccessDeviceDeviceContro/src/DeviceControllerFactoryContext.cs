/*
 * Holds an SnmpDeviceController and a KmwsDeviceController as read-only properties set once in the
 * constructor; Empty is a shared instance with both of them null.
 */
namespace VELRITIX.AccessDevice.DeviceController
{
    public class DeviceControllerFactoryContext
    {
        public DeviceControllerFactoryContext(SnmpDeviceController snmpDeviceController, KmwsDeviceController kmwsDeviceController)
        {
            SnmpDeviceController = snmpDeviceController;
            KmwsDeviceController = kmwsDeviceController;
        }

        public SnmpDeviceController SnmpDeviceController { get; }
        public KmwsDeviceController KmwsDeviceController { get; }

        public static readonly DeviceControllerFactoryContext Empty = new DeviceControllerFactoryContext(null, null);
    }
}
