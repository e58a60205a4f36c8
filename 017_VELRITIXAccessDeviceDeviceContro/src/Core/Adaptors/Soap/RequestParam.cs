/*
 * Pairs a SOAP request parameter name with an untyped object value.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap
{
    public struct RequestParam
    {
        public string name;
        public object value;
    }
}
