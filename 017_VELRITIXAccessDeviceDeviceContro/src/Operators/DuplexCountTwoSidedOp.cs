/*
 * Reads the kmDuplexCountTwoSided integer as an operator whose AllowSet is turned off.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class DuplexCountTwoSidedOp : TemplateIntOp
    {
        public DuplexCountTwoSidedOp() : base((int)OID.DuplexCountTwoSided, "kmDuplexCountTwoSided", 1)
        {
            this.AllowSet = false;
        }
    }
}
