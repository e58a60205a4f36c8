/*
 * Reads the kmCombineCountTwoInOne integer as an operator whose AllowSet is turned off.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class CombineCountTwoInOneOp : TemplateIntOp
    {
        public CombineCountTwoInOneOp() : base((int)OID.CombineCountTwoInOne, "kmCombineCountTwoInOne", 1)
        {
            this.AllowSet = false;
        }
    }
}
