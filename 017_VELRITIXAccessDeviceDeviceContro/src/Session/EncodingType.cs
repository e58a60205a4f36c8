/*
 * Chooses hexadecimal (value 0, the default) or Base64 encoding.
 */
namespace VELRITIX.AccessDevice.DeviceController.Session
{
    public enum EncodingType
    {
        Hexadecimal,

        Base64
    }
}
