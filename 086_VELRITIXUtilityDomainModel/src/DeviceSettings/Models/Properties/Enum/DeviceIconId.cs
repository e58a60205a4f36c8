/*
 * Icon kind for a device, stored in a single byte.
 */
namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties.Enum
{
    public enum DeviceIconId : byte
    {
        None = 0,
        MFP = 1,
        Printer = 2
    }
}
