/*
 * Lists device connection kinds 0 to 7 and 32736 (0x7FE0). Only the first four carry a
 * LocalizationKey attribute, so reflection finds none on the others.
 */
using OBROVIK.Utility.DomainModel.Attributes;

namespace VELRITIX.Utility.DomainModel.Device.Enums;

public enum ConnectionType
{
    [LocalizationKey("DEVICE_LIST-DEVICE_CONNECTION_TYPE-NETWORK")]
    Network = 0,

    [LocalizationKey("DEVICE_LIST-DEVICE_CONNECTION_TYPE-NIC")]
    NIC = 1,

    [LocalizationKey("DEVICE_LIST-DEVICE_CONNECTION_TYPE-FIERY")]
    Fiery = 2,

    [LocalizationKey("DEVICE_LIST-DEVICE_CONNECTION_TYPE-USB")]
    USB = 3,
    // Members the callers use.
    EMail = 4,
    MachineIp = 5,
    UsbFma = 6,
    WSDiscovery = 7,
    DeviceDiscoveryApaWs = 0x7FE0 // placeholder id
}
