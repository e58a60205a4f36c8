/*
 * Holds a device controller and the device IP address passed at construction for subclasses to
 * use. The IP field stays writable anywhere in the assembly.
 */
using VELRITIX.AccessDevice.DeviceController;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;

public class DevicePropertiesHelper
{
    internal string Ip;
    
    protected readonly IDeviceController controller;

    public DevicePropertiesHelper(IDeviceController controller, string ip)
    {
        this.controller = controller;
        this.Ip = ip;
    }
}
