/*
 * Reads the kmCombineCountFourInOne integer as an operator whose AllowSet is turned off.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class CombineCountFourInOneOp : TemplateIntOp
    {
        public CombineCountFourInOneOp() : base((int)OID.CombineCountFourInOne, "kmCombineCountFourInOne", 1)
        {
            this.AllowSet = false;
        }
    }
}
