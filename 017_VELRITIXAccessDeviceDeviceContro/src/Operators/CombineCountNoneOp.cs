/*
 * Reads the kmCombineCountNone integer as an operator whose AllowSet is turned off.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class CombineCountNoneOp : TemplateIntOp
    {
        public CombineCountNoneOp() : base((int)OID.CombineCountNone, "kmCombineCountNone", 1)
        {
            this.AllowSet = false;
        }
    }
}
