/*
 * Maps fax reception reduction to an integer setting whose values come from FaxReceiveReduction.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxReceiveReductionOp : TemplateIntOp
    {
        public FaxReceiveReductionOp() : base(6174, "kmFaxIncomReduction", 4, typeof(FaxReceiveReduction)) { }
    }
}
