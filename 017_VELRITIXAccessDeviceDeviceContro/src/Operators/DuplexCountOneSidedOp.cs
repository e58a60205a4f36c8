/*
 * Reads the kmDuplexCountOneSided integer as an operator whose AllowSet is turned off.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class DuplexCountOneSidedOp : TemplateIntOp
    {
        public DuplexCountOneSidedOp() : base((int)OID.DuplexCountOneSided, "kmDuplexCountOneSided", 1)
        {
            this.AllowSet = false;
        }
    }
}
