/*
 * Gives the off and on states their raw values, 0 and 0x01000000.
 */
namespace Fenvevo.Device.Controllers.DeviceController.Operators
{
    internal enum RemoteServicesForDeviceRegistration
    {
        Off = 0x00,
        On = 0x01000000
    }
}
