/*
 * Each call to GetDeviceAccessor builds a new DeviceCommunicator and returns it as
 * IDeviceCommunicator, with no instance cached or shared.
 */
namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator
{
    public class DeviceCommunicatorFactory 
    {
        public static IDeviceCommunicator GetDeviceAccessor()
        {
            DeviceCommunicator deviceCommunicator = new DeviceCommunicator();

            return deviceCommunicator;
        }
    }
}
