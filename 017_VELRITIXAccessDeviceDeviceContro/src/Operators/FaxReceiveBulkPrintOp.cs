/*
 * Maps fax reception bulk output to an integer setting whose values come from On3Off4Enum.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxReceiveBulkPrintOp : TemplateIntOp
    {
        public FaxReceiveBulkPrintOp() : base(6230, "kmFaxIncomBulkOutput", 4, typeof(On3Off4Enum)) { }
    }
}
