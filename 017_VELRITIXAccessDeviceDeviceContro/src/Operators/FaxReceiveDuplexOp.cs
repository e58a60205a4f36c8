/*
 * Maps fax reception duplex mode to an integer setting whose values come from On3Off4Enum.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxReceiveDuplexOp : TemplateIntOp
    {
        public FaxReceiveDuplexOp() : base(6173, "kmFaxIncomDuplexMode", 4, typeof(On3Off4Enum)) { }
    }
}
