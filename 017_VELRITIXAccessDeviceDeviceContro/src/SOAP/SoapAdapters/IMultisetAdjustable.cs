/*
 * Gives implementers one read-write IsMultiset flag that callers can set.
 */
namespace VELRITIX.AccessDevice.DeviceController.SOAP.SoapAdapters
{
    public interface IMultisetAdjustable
    {
        bool IsMultiset { get; set; }
    }
}
